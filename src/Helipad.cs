/*
 * Spawns a row of soldier models beside a pad, walks them across it on request and reports once
 * when the walk is over. Start and the NumberOfSoldiers setter build the soldiers and their start
 * points, parked out of sight below the pad. A caller sets Anim to true, and Update then moves the
 * soldiers and shows only those inside the pad's visible zone. Reading Finished consumes the end
 * signal and resets the soldiers for another run. Update also turns a landing flare on or off
 * depending on nearby enemies.
 */
using UnityEngine;

public class Helipad  : MonoBehaviour {
	
	public GameObject hostageResource;
	public string hostageAnimation = "run";
	/// <summary>
	/// When true, soldiers start to the pad's right and walk left onto it. When false, they start
	/// on the pad and walk off to the right.
	/// </summary>
	public bool load = true;
	public int numberOfSoldiers = 6;
	
	protected bool anim = false;
	protected bool finished = false;
	protected int hostageSpeed = 15;
	protected int hidden = 100;
	/// <summary>
	/// This holds the last soldier's distance from the pad on the previous frame. Its start value
	/// of 300 exceeds the 150-unit start distance of the sixth loading soldier, so the first frame
	/// never counts as moving away.
	/// </summary>
	protected float lastDistance = 300.0f;
    protected GameObject[] hostages;
    protected Vector3[] positions;
	protected AudioSource landTakeOffSound;
	
	void Start () {
		hostages = new GameObject[numberOfSoldiers];
		positions = new Vector3[numberOfSoldiers];
		
		for (int i = 0; i < numberOfSoldiers; i++) {
			hostages[i] = Instantiate(hostageResource) as GameObject;
			hostages[i].animation.Play(hostageAnimation);
			// A random clip time and 1.5x speed keep the soldiers from walking in lockstep.
			foreach (AnimationState state in hostages[i].animation) {
                state.time = Random.value * 10.0f;
				state.speed = 1.5f;
            }
			hostages[i].transform.rotation = transform.rotation;
			// A yaw of -90 turns the pad's forward to its left and +90 turns it to its right, so
			// loading soldiers face the pad and unloading soldiers face away.
			if (load) {
				hostages[i].transform.Rotate(0.0f, -90.0f, 0.0f);
			}
			else {
				hostages[i].transform.Rotate(0.0f, 90.0f, 0.0f);
			}
			positions[i] = new Vector3(transform.position.x, transform.position.y, transform.position.z);
			if (load) {
				// With six loading soldiers, the offsets along the pad's right are 100, 110 and so
				// on up to 150. Unloading gives 0, -10 and so on down to -50.
				positions[i] += (i * 10) * transform.right + 100.0f * transform.right;
			}
			else {
				positions[i] -= (i * 10) * transform.right;
			}
			positions[i].x += Random.value * 5.0f - 2.5f;
			positions[i].y += Random.value * 5.0f - 2.5f;
			positions[i].z += Random.value * 5.0f - 2.5f;
            hostages[i].transform.position = new Vector3(positions[i].x, positions[i].y - hidden, positions[i].z);
        }
	}
	
	void Update () {
		if (anim) {
			for (int i = 0; i < numberOfSoldiers; i++) {
				hostages[i].transform.position += hostages[i].transform.forward * Time.deltaTime * hostageSpeed;
				Vector3 nextTakeoffLandPosition = transform.position + transform.right * 150.0f;
				// A soldier is shown only where two 150-unit circles overlap, one around the pad
				// and one around a point 150 to its right. With the pad at the origin and right
				// along +x, a soldier at x=100 is 100 and 50 away and is shown. At x=-10 it is 160
				// from the second point and is sunk by hidden.
				if (Vector2.Distance(new Vector2(hostages[i].transform.position.x, hostages[i].transform.position.z), new Vector2(transform.position.x, transform.position.z)) < 150.0f &&
					Vector2.Distance(new Vector2(hostages[i].transform.position.x,  hostages[i].transform.position.z),  new Vector2(nextTakeoffLandPosition.x,  nextTakeoffLandPosition.z))  < 150.0f) {
					hostages[i].transform.position = new Vector3(hostages[i].transform.position.x, transform.position.y, hostages[i].transform.position.z);
				}
				else {
					hostages[i].transform.position = new Vector3(hostages[i].transform.position.x, transform.position.y - hidden, hostages[i].transform.position.z);
				}
			}
			// Loading ends when the farthest soldier starts getting farther from the pad and is
			// more than 20 away. Unloading ends once the first soldier is more than 150 from its
			// start, which takes about 10 seconds at 15 units per second.
			float dist = Vector2.Distance(new Vector2(hostages[numberOfSoldiers - 1].transform.position.x,  hostages[numberOfSoldiers - 1].transform.position.z), new Vector2(transform.position.x, transform.position.z));
			if (load && dist > lastDistance && dist > 20.0f) {
				finished = true;
			}
			else if (!load && Vector2.Distance(new Vector2(hostages[0].transform.position.x, hostages[0].transform.position.z), new Vector2(positions[0].x, positions[0].z)) > 150.0f) {
				finished = true;
			}
			lastDistance = dist;
		}
		
		// The isPlaying checks keep Play and Stop from being called again every frame.
		if (transform.FindChild("LandingFlare")) {
			bool doLand = true;
			foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy")) {
				if (Vector3.Distance(enemy.transform.position, transform.position) < Globals.ALERT_RANGE) {
					doLand = false;
					break;
				}
			}
			ParticleSystem lFlare = transform.FindChild("LandingFlare").gameObject.GetComponent<ParticleSystem>();
			if (doLand && !lFlare.isPlaying) {
				lFlare.Play();
			}
			else if (!doLand && lFlare.isPlaying) {
				lFlare.Stop();
			}
		}
	}

	public bool Anim {
        get { return anim; }
        set { anim = value; }
    }

    public bool Finished {
        // Reading this has side effects. On true it stops the walk, clears the flag and sinks the
        // soldiers back to their start points, so each finished run is reported only once.
        get {
			if (finished) {
				anim = false;
				finished = false;
				lastDistance = 300.0f;
				for (int i = 0; i < numberOfSoldiers; i++) {
		            hostages[i].transform.position = new Vector3(positions[i].x, positions[i].y - hidden, positions[i].z);
				}
				return true;
			}
			return false;
		}
    }
	
	public int NumberOfSoldiers {
		get { return numberOfSoldiers; }
        // Makes a fresh set of soldiers for the current load setting, so set load first; earlier
        // soldier objects are destroyed.
        set {
			numberOfSoldiers = value;
			
			if (hostages != null) {
				foreach (GameObject hostage in hostages) {
					Destroy(hostage);
				}
			}
			
			hostages = new GameObject[numberOfSoldiers];
			positions = new Vector3[numberOfSoldiers];
			
			for (int i = 0; i < numberOfSoldiers; i++) {
				hostages[i] = Instantiate(hostageResource) as GameObject;
				hostages[i].animation.Play(hostageAnimation);
				foreach (AnimationState state in hostages[i].animation) {
                	state.time = Random.value * 10.0f;
					state.speed = 1.5f;
            	}
				hostages[i].transform.rotation = transform.rotation;
				if (load) {
					hostages[i].transform.Rotate(0.0f, -90.0f, 0.0f);
				}
				else {
					hostages[i].transform.Rotate(0.0f, 90.0f, 0.0f);
				}
				positions[i] = new Vector3(transform.position.x, transform.position.y, transform.position.z);
				if (load) {
					positions[i] += (i * 10) * transform.right + 100.0f * transform.right;
				}
				else {
					positions[i] -= (i * 10) * transform.right;
				}
				positions[i].x += Random.value * 5.0f - 2.5f;
				positions[i].y += Random.value * 5.0f - 2.5f;
				positions[i].z += Random.value * 5.0f - 2.5f;
            	hostages[i].transform.position = new Vector3(positions[i].x, positions[i].y - hidden, positions[i].z);
			}
		}
	}
	
}
