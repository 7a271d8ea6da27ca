/*
 * Flies a player helicopter each frame once the mission has started. Keyboard, mouse, touch or
 * tilt input becomes held-direction flags, which ease speed and tilt toward limits, move the
 * transform and clamp it to the mission boundaries. The same frame fires one of three weapons at
 * an auto-picked target. Start caches child objects, helipads, the Mission and the audio sources,
 * so Update depends on it having run. Landing is a state machine over land, takeoff and
 * helipadControl that hands control to a Helipad and then reads its Finished and load flags.
 * CanLand and HelipadInstruction report landing status.
 */
using UnityEngine;
using System.Collections.Generic;

public class HelicopterController : MonoBehaviour {
	// Children
	protected GameObject	body;
	protected GameObject	mainRotor;
	protected GameObject	tailRotor;
	protected GameObject	leftMachineGun;
	protected GameObject	rightMachineGun;
	protected GameObject	defaultTarget;
	public GameObject   	bulletResource;
	protected GameObject	leftMissileLauncher;
	protected GameObject	rightMissileLauncher;
	public GameObject		missileResource;
	protected GameObject	leftHomingMissileLauncher;
	protected GameObject	rightHomingMissileLauncher;
	public GameObject		homingMissileResource;
	// Required for PC control
	protected bool			w			= false;
	protected bool			s			= false;
	protected bool			a			= false;
	protected bool			d			= false;
	protected bool			q			= false;
	protected bool			e			= false;
	protected bool			leftMouseButton	= false;
	// Properties
	protected Vector2		movement			= new Vector2(0, 0);
	protected Vector2		movementAcceleration		= new Vector2(40, 20);
	protected Vector2		movementDeceleration		= new Vector2(100, 40);
	protected Vector2	    movementLimit		= new Vector2(150, 150);
	/// <summary>
	/// Euler angles written whole to the transform every frame: pitch (x) and roll (z) ease within
	/// rotationLimit, while heading (y) accumulates with no limit.
	/// </summary>
	protected Vector3		rotation			= new Vector3(0, 0, 0);
	protected Vector3		rotationAcceleration		= new Vector3(50, 50, 20);
	protected Vector3		rotationDeceleration		= new Vector3(30, 50, 30);
	protected Vector3	    rotationLimit		= new Vector3(20, 0, 20);
	/// <summary>
	/// The height and angle offsets advance by frequency times deltaTime radians, so a frequency f
	/// gives one bob cycle every 2π/f seconds.
	/// </summary>
	protected float			heightFrequency		= 2.5132742f;
	protected float			heightAmplitude		= 0.01f;
	protected float			heightOffset;
	protected float			angleFrequency		= 0.7853982f;
	protected float			angleAmplitude		= 2;
	protected float			angleOffset;
	/// <summary>
	/// Seconds gathered toward the next shot. Selecting a weapon preloads it to one full interval,
	/// so the first shot fires on the next frame the button is held.
	/// </summary>
	protected float			fireTime	= 0;
	// bullet properties
	protected float		bulletsPerSecond	= 15;
	// missile properties
	protected float		missilesPerSecond	= 2;
	/// <summary>
	/// Decremented once per missile fired; writes through NumOfMissiles are capped at 20.
	/// </summary>
	public float		numOfMissiles		= 0;
	// homing missile properties
	protected float		homingMissilesPerSecond	= 2;
	public float		numOfHomingMissiles		= 0;
	// weapon properties
	protected int		weapon = 0;
	protected float		fireAngle	= 2;
	/// <summary>
	/// Toggled before each shot so mounts alternate; since it starts true, the first shot leaves
	/// from the right side.
	/// </summary>
	protected bool		weaponLeft	= true;
	protected GameObject target;
	// enemy list (needs to be updated by mission)
	protected List<GameObject> 	enemies = new List<GameObject>();
	/// <summary>
	/// Cruising height, captured in Start after the snap to Globals.HELICOPTER_Y; takeoff returns
	/// here and both landing lerps scale by it.
	/// </summary>
	protected float yPosition;
	protected List<GameObject> 	helipads = new List<GameObject>();
	/// <summary>
	/// A helipad closer than this counts for landing, while HelipadInstruction hints from up to 500
	/// away.
	/// </summary>
	protected int helipadRange = 70;
	/// <summary>
	/// Stays -1 until a landing picks the first helipad in range; it is set in the same block that
	/// sets helipadControl, which indexes helipads with it.
	/// </summary>
	protected int helipadIndex = -1;
	protected bool helipadControl = false;
	protected bool land = false;
	protected bool takeoff = false;
	protected bool anim = false;
	protected int numberOfPassengers = 0;
	// Mission
	protected Mission	mission;

	// weapon stats bar
	protected Rect bulletRect;
	protected Rect missileRect;
	protected Rect homingMissileRect;
	// landing message
	protected Rect landTextRect;

	// engine and background war sound
	protected AudioSource helicopterEngine;
	protected AudioSource backgroundWar;

	// Use this for initialization
	void Start () {
		// Seeding from the current angles keeps the spawn heading when rotation is first written
		// back in Update.
		rotation = transform.eulerAngles;
		transform.position = new Vector3(transform.position.x, Globals.HELICOPTER_Y, transform.position.z);
		// Each lookup is dereferenced at once, so every named child must exist or Start throws.
		body = transform.FindChild("Body").gameObject;
		mainRotor =	transform.FindChild("MainRotor").gameObject;
		tailRotor = transform.FindChild("TailRotor").gameObject;
		leftMachineGun = transform.FindChild("LeftMachineGun").gameObject;
		rightMachineGun = transform.FindChild("RightMachineGun").gameObject;
		defaultTarget = transform.FindChild("DefaultTarget").gameObject;
		leftMissileLauncher = transform.FindChild("LeftMissileLauncher").gameObject;
		rightMissileLauncher = transform.FindChild("RightMissileLauncher").gameObject;
		leftHomingMissileLauncher = transform.FindChild("LeftHomingMissileLauncher").gameObject;
		rightHomingMissileLauncher = transform.FindChild("RightHomingMissileLauncher").gameObject;
		// Helipads are gathered once here; ones created later are never considered.
		GameObject[] heliGos = GameObject.FindGameObjectsWithTag("Helipad");
		for(int i = 0; i < heliGos.Length; i++) {
			helipads.Add(heliGos[i]);
		}
		yPosition = transform.position.y;
		mission = GameObject.FindGameObjectWithTag("Mission").GetComponent<Mission>();
		// store the two sound sources to local variables for later use
		foreach(AudioSource audioSource in GetComponents<AudioSource>()) {
			if(audioSource.clip.name == "HelicopterEngine") {
				helicopterEngine = audioSource;
			} else {
				backgroundWar = audioSource;
			}
		}
		// initialize rect locations of weapon stats bar
		bulletRect = new Rect(0, 40, 158, 37);
		missileRect = new Rect(0, 80, 158, 37);
		homingMissileRect = new Rect(0, 120, 158, 37);
		landTextRect = new Rect(155, 42, 370, 100);
	}
	
	// Update is called once per frame
	void Update () {
		// Nothing here, audio included, runs until mission.Started is true.
		if(mission.Started) {
			// Take user input
			// First check if the platform is iOS (running on Device)
			if(Application.platform == RuntimePlatform.IPhonePlayer) {
				// Set w and s boolean variable depending on tilt on x axis
				if(Input.GetKeyDown(KeyCode.W) || Input.acceleration.x > -0.3f) {
					w = true;
				} else if(Input.GetKeyUp(KeyCode.W) || Input.acceleration.x <= -0.3f) {
					w = false;
				}
				if(Input.GetKeyDown(KeyCode.S) || Input.acceleration.x < -0.7f) {
					s = true;
				} else if(Input.GetKeyUp(KeyCode.S) || Input.acceleration.x >= -0.7f) {
					s = false;
				}
				// Set a and d boolean variable depending on tilt on y axis
				if(Input.GetKeyDown(KeyCode.A) || Input.acceleration.y > 0.2f) {
					a = true;
				} else if(Input.GetKeyUp(KeyCode.A) || Input.acceleration.y <= 0.2f) {
					a = false;
				}
				if(Input.GetKeyDown(KeyCode.D) || Input.acceleration.y < -0.2f) {
					d = true;
				} else if(Input.GetKeyUp(KeyCode.D) || Input.acceleration.y >= -0.2f) {
					d = false;
				}
				// Single finger touch fires bullet
				// Select weapon by touch
				if(Input.GetMouseButton(0) ) {
				   if(bulletRect.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)) ) {
						weapon = 0;
						fireTime = 1 / bulletsPerSecond;
					} else if(missileRect.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)) ) {
						weapon = 1;
						fireTime = 1 / missilesPerSecond;
					} else if(homingMissileRect.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)) ) {
						weapon = 2;
						fireTime = 1 / homingMissilesPerSecond;
					} else {
				   		leftMouseButton = true;
					}
				} else {
					leftMouseButton = false;
				}
				// handle helipad
				if(landTextRect.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)) && CanLand) {
					collider.enabled = false;
					helipadControl = true;
					land = true;
					animation.Play("land");
					for(int i = 0; i < helipads.Count; i++) {
						if(Vector3.Distance(transform.position, helipads[i].transform.position) < helipadRange) {
							helipadIndex = i;
							break;
						}
					}
				}
			} else {
				// user keyboard input
				if(Input.GetKeyDown(KeyCode.W)) {
					w = true;
				} else if(Input.GetKeyUp(KeyCode.W)) {
					w = false;
				}
				// Off the device, any negative x or nonzero y acceleration also sets s, a or d,
				// but only a key up clears them.
				if(Input.GetKeyDown(KeyCode.S) || Input.acceleration.x < 0.0f) {
					s = true;
				} else if(Input.GetKeyUp(KeyCode.S)) {
					s = false;
				}
				if(Input.GetKeyDown(KeyCode.A) || Input.acceleration.y > 0.0f) {
					a = true;
				} else if(Input.GetKeyUp(KeyCode.A)) {
					a = false;
				}
				if(Input.GetKeyDown(KeyCode.D) || Input.acceleration.y < 0.0f) {
					d = true;
				} else if(Input.GetKeyUp(KeyCode.D)) {
					d = false;
				}
				// Sideways strafing with q and e exists only on this keyboard branch.
				if(Input.GetKeyDown(KeyCode.Q)) {
					q = true;
				} else if(Input.GetKeyUp(KeyCode.Q)) {
					q = false;
				}
				if(Input.GetKeyDown(KeyCode.E)) {
					e = true;
				} else if(Input.GetKeyUp(KeyCode.E)) {
					e = false;
				}
				// select weapon
				if(Input.GetKeyDown(KeyCode.Alpha1)) {
					weapon = 0;
					fireTime = 1 / bulletsPerSecond;
				}
				if(Input.GetKeyDown(KeyCode.Alpha2)) {
					weapon = 1;
					fireTime = 1 / missilesPerSecond;
				}
				if(Input.GetKeyDown(KeyCode.Alpha3)) {
					weapon = 2;
					fireTime = 1 / homingMissilesPerSecond;
				}
				if(Input.GetMouseButton(0)) {
					leftMouseButton = true;
				} else {
					leftMouseButton = false;
				}
				if(Input.GetKeyDown(KeyCode.Space) && CanLand) {
					collider.enabled = false;
					helipadControl = true;
					land = true;
					animation.Play("land");
					for(int i = 0; i < helipads.Count; i++) {
						if(Vector3.Distance(transform.position, helipads[i].transform.position) < helipadRange) {
							helipadIndex = i;
							break;
						}
					}
				}
			}
			// All inputs are forced off each frame, so the easing below brings speed and tilt back
			// to zero while the lerps move the helicopter.
			if(helipadControl) {
				w = a = s = d = e = q = leftMouseButton = false;
				if(land) {
					// Factor deltaTime / (y / yPosition + 1): with deltaTime 0.02 it is 0.01 at
					// cruising height and nears 0.02 as y falls toward 0, so the descent closes a
					// larger share of the gap lower down.
					transform.position = Vector3.Lerp(transform.position, helipads[helipadIndex].transform.position, Time.deltaTime / (transform.position.y / yPosition + 1));
					// A fixed 0.01 per frame, not scaled by time; the heading is copied into
					// rotation.y so the later write of eulerAngles keeps the turn.
					transform.rotation = Quaternion.Lerp(transform.rotation, helipads[helipadIndex].transform.rotation, 0.01f);
					rotation.y = transform.eulerAngles.y;
					// Touchdown is declared when rounded heights match, that is, within about half
					// a unit.
					if(Mathf.RoundToInt(transform.position.y) == Mathf.RoundToInt(helipads[helipadIndex].transform.position.y)) {
						land = false;
						helipads[helipadIndex].GetComponent<Helipad>().Anim = true;
						Debug.Log("landed");
					}
				}
				// Runs on each frame Finished reads true, restarting the takeoff animation. A
				// loading pad sets the passengers to its soldier count, and an unloading pad
				// empties the cabin.
				if(helipads[helipadIndex].GetComponent<Helipad>().Finished) {
					takeoff = true;
					animation.Play("takeoff");
					if(helipads[helipadIndex].GetComponent<Helipad>().load) {
						numberOfPassengers = helipads[helipadIndex].GetComponent<Helipad>().numberOfSoldiers;
					} else {
						numberOfPassengers = 0;
					}
				}
				if(takeoff) {
					// Factor deltaTime / (2 - y / yPosition) is about half of deltaTime near y = 0
					// and reaches deltaTime at cruising height; once rounded heights match,
					// control and the collider return.
					transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, yPosition, transform.position.z), Time.deltaTime / (2 - transform.position.y / yPosition));
					if(Mathf.RoundToInt(transform.position.y) == Mathf.RoundToInt(yPosition)) {
						takeoff = false;
						helipadControl = false;
						collider.enabled = true;
						Debug.Log("taken off");
					}
				}
			}
			// rotors rotation speed controls
			float mainRotorSpeed = 600;
			float tailRotorSpeed = 600;
			// Heading turns at rotationAcceleration.y degrees per second with no limit, while roll
			// eases toward its limit.
			if(a) {
				rotation.z = Ease (rotationAcceleration.z * Time.deltaTime, rotation.z, rotationLimit.z);
				rotation.y -= rotationAcceleration.y * Time.deltaTime;
				tailRotorSpeed *= 2.0f;
			} else if(d) {
				rotation.z = Ease (rotationAcceleration.z * Time.deltaTime, rotation.z, -rotationLimit.z);
				rotation.y += rotationAcceleration.y * Time.deltaTime;
				tailRotorSpeed /= 2.0f;
			}
			// With nothing held, speed 150 at deltaTime 0.02 drops by 2 a frame and stops after 75
			// frames, or 1.5 seconds.
			if(w)	{
				rotation.x = Ease (rotationAcceleration.x * Time.deltaTime, rotation.x, rotationLimit.x);
				movement.x = Ease (movementAcceleration.x * Time.deltaTime, movement.x, movementLimit.x);
			} else if(s) {
				rotation.x = Ease (rotationAcceleration.x * Time.deltaTime, rotation.x, -rotationLimit.x);
				movement.x = Ease (movementAcceleration.x * Time.deltaTime, movement.x, -movementLimit.x);
			} else {
				rotation.x = Ease (rotationDeceleration.x * Time.deltaTime, rotation.x, 0);
				movement.x = Ease (movementDeceleration.x * Time.deltaTime, movement.x, 0);
			}
			// q or e also rolls, so holding a with q steps roll twice in one frame.
			if(q) {
				movement.y = Ease (movementAcceleration.y * Time.deltaTime, movement.y, -movementLimit.y);
				rotation.z = Ease (rotationAcceleration.z * Time.deltaTime, rotation.z, rotationLimit.z);
			} else if(e) {
				movement.y = Ease (movementAcceleration.y * Time.deltaTime, movement.y, movementLimit.y);
				rotation.z = Ease (rotationAcceleration.z * Time.deltaTime, rotation.z, -rotationLimit.z);
			} else {
				movement.y = Ease (movementDeceleration.y * Time.deltaTime, movement.y, 0);
			}
			// Roll levels out only when none of a, d, q or e is held.
			if(!a && !d && !q && !e) {
				rotation.z = Ease (rotationDeceleration.z * Time.deltaTime, rotation.z, 0);
			}
			// Set rotation value to transform and clamp position
			transform.eulerAngles = rotation;
			// Forward motion is along the heading plus a quarter turn; at rotation.y = 0 this moves
			// along +z.
			transform.Translate(movement.x * Time.deltaTime * -Mathf.Cos(Mathf.Deg2Rad * rotation.y + Mathf.PI / 2), 0, movement.x * Time.deltaTime * Mathf.Sin(Mathf.Deg2Rad * rotation.y + Mathf.PI / 2), Space.World);
			// Adding a half turn gives the sideways direction used for q/e strafing,
			// perpendicular to the forward path above.
			transform.Translate(movement.y * Time.deltaTime * -Mathf.Cos(Mathf.Deg2Rad * rotation.y + Mathf.PI), 0, movement.y * Time.deltaTime * Mathf.Sin(Mathf.Deg2Rad * rotation.y + Mathf.PI), Space.World);
			//check and limit boundaries
			Vector2 pos = new Vector2(transform.position.x, transform.position.z);
			// Boundaries is read as a Rect: its x range limits world x and its y range limits
			// world z.
			pos.x = Mathf.Min(Mathf.Max(pos.x, mission.Boundaries.xMin), mission.Boundaries.xMax);
			pos.y = Mathf.Min(Mathf.Max(pos.y, mission.Boundaries.yMin), mission.Boundaries.yMax);
			transform.position = new Vector3(pos.x, transform.position.y, pos.y);
			// rotate propellers
			mainRotor.transform.Rotate(0, (mainRotorSpeed + Mathf.Abs(movement.x) * 5) * Time.deltaTime, 0);
			tailRotor.transform.Rotate(tailRotorSpeed * Time.deltaTime, 0, 0);
			// sin wave motion
			if(!helipadControl) {
				if(Time.timeScale != 0) {
					heightOffset += heightFrequency * Time.deltaTime;
					transform.Translate(0, heightAmplitude * Mathf.Sin(heightOffset), 0);
				}
				angleOffset += angleFrequency * Time.deltaTime;
				transform.Rotate(0, angleAmplitude * Mathf.Sin (angleOffset), 0);
			}
			// autotarget, selects closest enemy in fron of helicopter
			if(weapon != 2) {
				target = null;
				float dis = float.PositiveInfinity;
				foreach(GameObject enemy in enemies) {
					Vector3 direction = transform.position - enemy.transform.position;
					float dev = Vector3.Angle(new Vector3(-Mathf.Cos(Mathf.Deg2Rad * transform.eulerAngles.y + Mathf.PI / 2), 0, Mathf.Sin(Mathf.Deg2Rad * transform.eulerAngles.y + Mathf.PI / 2)), direction);
					float distance = Vector3.Distance(transform.position, enemy.transform.position);
					if(Mathf.Abs(dev) > 150 && distance < Globals.ALERT_RANGE && dis > distance) {
						target = enemy;
						dis = distance;
					}
				}
			} else if(weapon == 2 && !Target) {
				float dis = float.PositiveInfinity;
				foreach(GameObject enemy in enemies) {
					Vector3 direction = transform.position - enemy.transform.position;
					float dev = Vector3.Angle(new Vector3(-Mathf.Cos(Mathf.Deg2Rad * transform.eulerAngles.y + Mathf.PI / 2), 0, Mathf.Sin(Mathf.Deg2Rad * transform.eulerAngles.y + Mathf.PI / 2)), direction);
					float distance = Vector3.Distance(transform.position, enemy.transform.position);
					if(Mathf.Abs(dev) > 150 && distance < Globals.ALERT_RANGE && dis > distance && !enemy.GetComponent<Soldier>()) {
						target = enemy;
						dis = distance;
					}
				}
			} else if(Input.GetKeyDown(KeyCode.Tab)) {
				if(!target && enemies.Count > 0) {
					target = enemies[0];
				} else if(target && enemies.IndexOf(target) == enemies.Count - 1) {
					target = enemies[0];
				} else if(target) {
					target = enemies[enemies.IndexOf(target) + 1];
				}
			}
			// fire weapon
			switch(weapon) {
			case 0:
				if(leftMouseButton) {
					if(!leftMachineGun.GetComponent<ParticleSystem>().isPlaying) {
						leftMachineGun.GetComponent<ParticleSystem>().Play();
					}
					if(!rightMachineGun.GetComponent<ParticleSystem>().isPlaying) {
						rightMachineGun.GetComponent<ParticleSystem>().Play();
					}
					// firing bullets
					fireTime += Time.deltaTime;
					if(fireTime >= 1 / bulletsPerSecond) {
						fireTime -= 1 / bulletsPerSecond;
						weaponLeft = !weaponLeft;
						GameObject bullet = Instantiate(bulletResource) as GameObject;
						bullet.layer = LayerMask.NameToLayer("AllyBullets");
						if(weaponLeft) {
							bullet.transform.position = leftMachineGun.transform.position;
						} else {
							bullet.transform.position = rightMachineGun.transform.position;
						}
						if(target) {
							bullet.transform.LookAt(target.transform.position);
						} else {
							// Without a target the round leaves 5 degrees pitched down within
							// fireAngle of the heading, and the jitter below adds a second spread
							// on top.
							bullet.transform.eulerAngles = new Vector3(5, transform.eulerAngles.y + Random.Range(-fireAngle, fireAngle), 0);
						}
						// random offset
						bullet.transform.eulerAngles = new Vector3(bullet.transform.eulerAngles.x - Random.Range(-fireAngle, fireAngle), bullet.transform.eulerAngles.y + Random.Range(-fireAngle, fireAngle), bullet.transform.eulerAngles.z);
						// move bullet foward a little to avoid colliding with helicopter
						bullet.transform.Translate(bullet.transform.forward * 10, Space.World);
					}
				} else {
					leftMachineGun.GetComponent<ParticleSystem>().Stop();
					rightMachineGun.GetComponent<ParticleSystem>().Stop();
				}
				break;
			// Missiles share the gun timing but spend one round per shot and need ammo above zero.
			case 1:
				leftMachineGun.GetComponent<ParticleSystem>().Stop();
				rightMachineGun.GetComponent<ParticleSystem>().Stop();
				if(leftMouseButton && numOfMissiles > 0) {
					// firing missiles
					fireTime += Time.deltaTime;
					if(fireTime >= 1 / missilesPerSecond) {
						numOfMissiles --;
						fireTime -= 1 / missilesPerSecond;
						weaponLeft = !weaponLeft;
						GameObject missile = Instantiate(missileResource) as GameObject;
						missile.layer = LayerMask.NameToLayer("AllyBullets");
						if(weaponLeft) {
							missile.transform.position = leftMissileLauncher.transform.position;
						} else {
							missile.transform.position = rightMissileLauncher.transform.position;
						}
						if(target) {
							missile.transform.LookAt(target.transform.position);
						} else {
							missile.transform.eulerAngles = new Vector3(5, transform.eulerAngles.y + Random.Range(-fireAngle, fireAngle), 0);
						}
						// random offset
						missile.transform.eulerAngles = new Vector3(missile.transform.eulerAngles.x - Random.Range(-fireAngle, fireAngle), missile.transform.eulerAngles.y + Random.Range(-fireAngle, fireAngle), missile.transform.eulerAngles.z);
					}
				}
				break;
			case 2:
				leftMachineGun.GetComponent<ParticleSystem>().Stop();
				rightMachineGun.GetComponent<ParticleSystem>().Stop();
				if(leftMouseButton && numOfHomingMissiles > 0) {
					// firing homing missiles
					fireTime += Time.deltaTime;
					if(fireTime >= 1 / homingMissilesPerSecond) {
						numOfHomingMissiles --;
						fireTime -= 1 / homingMissilesPerSecond;
						weaponLeft = !weaponLeft;
						GameObject missile = Instantiate(homingMissileResource) as GameObject;
						// The target may be null when nothing qualified; the missile copies the
						// helicopter's rotation with no jitter.
						missile.GetComponent<HomingMissile>().Target = target;
						missile.layer = LayerMask.NameToLayer("AllyBullets");
						if(weaponLeft) {
							missile.transform.position = leftHomingMissileLauncher.transform.position;
						} else {
							missile.transform.position = rightHomingMissileLauncher.transform.position;
						}
						// homing missiles follows the angle of the helicopter
						missile.transform.rotation = transform.rotation;
					}
				}
				break;
			}
			// Alpha of the Body's second material is 1 minus Life, so Life 0.25 gives 0.75; the
			// Body needs at least two materials.
			transform.FindChild("Body").renderer.materials[1].color = 
				new Color(1, 1, 1, 1 - GetComponent<Character>().Life);
			// start and stop audio according to timeScale and wether the character is really playing audio
			// check if background audio should be turned on or off
			if(backgroundWar.isPlaying && enemies.Count == 0) {
				backgroundWar.Stop();
			} else if(!backgroundWar.isPlaying && enemies.Count > 0 && Time.timeScale > 0) {
				backgroundWar.volume = Globals.getVolume();
				backgroundWar.Play();
			}
			// check if audio should be turned on or off
			if(Time.timeScale == 0 && helicopterEngine.isPlaying) {
				helicopterEngine.Stop();
				backgroundWar.Stop();
			} else if(Time.timeScale > 0 && !helicopterEngine.isPlaying) {
				helicopterEngine.volume = Globals.getVolume();
				helicopterEngine.Play();
			}
		}
	}

	// "Easing"/"slowing in and slowing out" to input to avoid mechanical movement
	public float Ease (float step, float v, float to) {
		if(v > to) {
			return (Mathf.Max(v - step, to));
		}
		return (Mathf.Min(v + step, to));
	}
	// Crash into obstacles
	public virtual void OnCollisionEnter(Collision collision) {
		// hit enemy landscape or building
		if(collision.gameObject.layer == LayerMask.NameToLayer("Obsticles")) {
			Character character = GetComponent<Character>();
			character.hit(1000);
			GameObject explosion = Instantiate(character.ExplosionResource) as GameObject;
			explosion.transform.position = gameObject.transform.position;
			Destroy(gameObject);
		}
	}
	// properties
	public int Weapon {
		get {
			return weapon;
		}
		set {
			weapon = value;
		}
	}
	public List<GameObject> Enemies {
		get {
			return enemies;
		}
		set {
			enemies = value;
		}
	}
	/// <summary>
	/// Caps at 8 with no lower bound.
	/// </summary>
	public float NumOfHomingMissiles {
		get {
			return numOfHomingMissiles;
		}
		set {
			numOfHomingMissiles = value;
			if(numOfHomingMissiles > 8) {
				numOfHomingMissiles = 8;
			}
		}
	}
	/// <summary>
	/// Caps at 20 with no lower bound.
	/// </summary>
	public float NumOfMissiles {
		get {
			return numOfMissiles;
		}
		set {
			numOfMissiles = value;
			if(numOfMissiles > 20) {
				numOfMissiles = 20;
			}
		}
	}
	/// <summary>
	/// Destroyed objects read false through Unity's bool conversion, which lets homing pick a new
	/// target.
	/// </summary>
	public GameObject Target {
		get {
			return target;
		}
	}
	/// <summary>
	/// Needs zero enemies, no landing in progress, and a helipad in range whose cargo matches: a
	/// loading pad with an empty cabin or an unloading pad with passengers. Carrying four soldiers
	/// near a loading pad gives false.
	/// </summary>
	public bool CanLand {
		get {
			if(enemies.Count == 0) {
				for(int i = 0; i < helipads.Count; i++) {
					if(Vector3.Distance(transform.position, helipads[i].transform.position) < helipadRange
						 && !land && !takeoff && !helipadControl) {
						if((helipads[i].GetComponent<Helipad>().load && numberOfPassengers == 0) || 
							(!helipads[i].GetComponent<Helipad>().load && numberOfPassengers != 0)) {
							return true;
						}
					}
				}
			}
			return false;
		}
	}
	public int NumberOfPassengers {
		get {
			return numberOfPassengers;
		}
		set {
			numberOfPassengers = value;
		}
	}
	public Vector2 MovementLimit {
		get {
			return movementLimit;
		}
		set {
			movementLimit = value;
		}
	}
	/// <summary>
	/// Shows the landing prompt when CanLand holds; otherwise a hint when a matching pad with a
	/// playing LandingFlare lies within 500; else an empty string.
	/// </summary>
	public string HelipadInstruction {
		get {
			if(CanLand) {
				if(Application.platform == RuntimePlatform.IPhonePlayer) {
					return "Tap here to land!";
				} else {
					return "Press space to land!";
				}
			} else {
				for(int i = 0; i < helipads.Count; i++) {
					if(helipads[i].transform.FindChild("LandingFlare") && helipads[i].transform.FindChild("LandingFlare").GetComponent<ParticleSystem>().isPlaying
					   && Vector3.Distance(transform.position, helipads[i].transform.position) < 500 && !land && !takeoff && !helipadControl) {
						if((helipads[i].GetComponent<Helipad>().load && numberOfPassengers == 0) || 
							(!helipads[i].GetComponent<Helipad>().load && numberOfPassengers != 0)) {
							return "All clear! land on the smoke marker!";
						}
					}
				}
			}
			return string.Empty;
		}
	}
}
