/*
 * Draws the in-flight HUD for a helicopter mission and the screens around it, and pauses the game
 * gradually by ramping Time.timeScale. Start loads the textures from Resources, lays out the fixed
 * rectangles and looks up the Mission component on the object tagged "Mission". Update turns the
 * radar sweep and moves timeScale toward 0 or 1, using the pausing rate that Esc or P toggles.
 * OnGUI shows the radar and weapon HUD while the mission is running, or an intro or outro plate
 * otherwise, and adds main-menu and retry buttons once timeScale is exactly 0.
 */
using UnityEngine;

public class InGameGUI : MonoBehaviour {
	
	#region Constants
	protected float margine = 5.0f;
	protected float healthBarWidth = 134.0f;
	protected float radarWidth = 150.0f;
	protected float radarOffset = 5.0f;
	/// <summary>
	/// Sweep speed in degrees per second; Update subtracts it, scaled by frame time, from
	/// radarAngle.
	/// </summary>
	protected float radarSpeed = 100.0f;
	/// <summary>
	/// Rates added to Time.timeScale on each Update; the sign decides whether the game slows toward
	/// a stop or speeds back to normal, and pausing holds whichever rate is active.
	/// </summary>
	protected float pauseSpeed = -2.0f;
	protected float unpauseSpeed = 2.0f;
	public GUISkin skin;
	#endregion
	
	#region Public Variables
	public Character character;
	#endregion
	
	#region Private Variables
	protected Texture radarLayer01, radarLayer02, radarMark, objective;
	protected Texture healthBarLayer01, healthBarLayer02;
	protected Texture bulletActive, missileActive, homingMissileActive;
	protected Texture bulletInactive, missileInactive, homingMissileInactive;
	protected Texture plate;
	
	private Texture iosButton, androidLogo, appleButton_pressed, androidLogo_pressed;
	
	protected Rect healthObjectivesRect;
	protected Rect healthBarRect;
	protected Rect objectiveRect;
	protected Rect passengersRect;
	
	private Texture startGame, startGame_hover;
	
	protected Rect radarRect;
	/// <summary>
	/// Running sweep angle in degrees; it only decreases and is used without wrapping, since turns
	/// that differ by a multiple of 360 look the same.
	/// </summary>
	protected float radarAngle;
	
	protected Rect bulletRect, missileRect, homingMissileRect;
	protected Rect missileNumberRect, homingMissileNumberRect;
	protected Rect soundToggleRect;
	
	/// <summary>
	/// Start and Update only set this to unpauseSpeed or pauseSpeed, so the toggle in Update can
	/// compare it with unpauseSpeed.
	/// </summary>
	protected float pausing;
	
	protected Rect landTextRect;
	protected Rect plateRect, missionTitleRect, missionDescriptionRect;
	protected Button startMission;
	
	protected Mission mission;
	
	protected AudioSource clickSound;
	protected AudioSource hoverSound;
	
	protected float distance;
	
	protected Button quit;
	protected Button replay;
	protected Vector2 quitPosition = new Vector2(0, 200);
	protected Vector2 replayPosition = new Vector2(0, 200);
	protected Vector2 size = new Vector2(300, 50);
	
	private Texture quitGame, quitGame_hover, retryGame, retryGame_hover;
	#endregion

	// Use this for initialization
	void Start () 
	{
		// Picks the click and hover sources by clip name; if several sources match a name, the
		// last one found is kept.
		for (int i = 0; i < GetComponents<AudioSource>().Length; i++)
		{
			AudioSource audioSource = GetComponents<AudioSource>()[i];
			if (audioSource.clip.name == "ButtonClick")
			{
				clickSound = audioSource;
			}
			if (audioSource.clip.name == "ButtonOver")
			{
				hoverSound = audioSource;
			}
		}
	
		// Graphics
		startGame = Resources.Load("continue") as Texture;
		startGame_hover = Resources.Load("continue_hover") as Texture;
		quitGame = Resources.Load("mainMenu") as Texture;
		quitGame_hover = Resources.Load("mainMenu_hover") as Texture;
		retryGame = Resources.Load("retry") as Texture;
		retryGame_hover = Resources.Load("retry_hover") as Texture;
	
		// Load all textures
		radarLayer01 = Resources.Load("GUI/Radar/RadarLayer01", typeof(Texture)) as Texture;
		radarLayer02 = Resources.Load("GUI/Radar/RadarLayer02", typeof(Texture)) as Texture;
		radarMark = Resources.Load("GUI/Radar/Mark", typeof(Texture)) as Texture;
		objective = Resources.Load("GUI/Radar/Crosshairs", typeof(Texture)) as Texture;
        healthBarLayer01 = Resources.Load("GUI/HealthBar/HealthBarLayer01", typeof(Texture)) as Texture;
		healthBarLayer02 = Resources.Load("GUI/HealthBar/HealthBarLayer02", typeof(Texture)) as Texture;
		bulletActive = Resources.Load("GUI/Weapons/BulletActive", typeof(Texture)) as Texture;
		missileActive = Resources.Load("GUI/Weapons/MissileActive", typeof(Texture)) as Texture;
		homingMissileActive = Resources.Load("GUI/Weapons/HomingMissileActive", typeof(Texture)) as Texture;
		bulletInactive = Resources.Load("GUI/Weapons/BulletInactive", typeof(Texture)) as Texture;
		missileInactive = Resources.Load("GUI/Weapons/MissileInactive", typeof(Texture)) as Texture;
		homingMissileInactive = Resources.Load("GUI/Weapons/HomingMissileInactive", typeof(Texture)) as Texture;
		
		androidLogo = Resources.Load("androidButton") as Texture;
		androidLogo_pressed = Resources.Load("androidButton_pressed") as Texture;
		iosButton = Resources.Load("iosButton") as Texture;
		appleButton_pressed = Resources.Load("appleButton_pressed") as Texture;
	
		plate = Resources.Load("GUI/Plate", typeof(Texture)) as Texture;
		
		// Info GUI Position
		healthObjectivesRect = new Rect(margine, margine, 527, 37);
		landTextRect = new Rect(155, 42, 370, 100);
		
		// Weapon icon
		bulletRect = new Rect(0, 40, 158, 37);
		missileRect = new Rect(0, 80, 158, 37);
		homingMissileRect = new Rect(0, 120, 158, 37);
		
		// Count labels sit on the top right corner of each weapon icon, so the missile count box
		// starts at x 140, y 65 (0 + 158 - 18, 80 - 15).
		missileNumberRect = new Rect(missileRect.x + missileRect.width - 18, missileRect.y - 15, 30, 30);
		homingMissileNumberRect = new Rect(homingMissileRect.x + homingMissileRect.width - 18, homingMissileRect.y - 15, 30, 30);
		
		// Plate
		plateRect = new Rect((Screen.width - 512) / 2, (Screen.height - 256) / 2, 512, 256);
		missionTitleRect = new Rect(plateRect.x, plateRect.y, plateRect.width, 50);
		missionDescriptionRect = new Rect(plateRect.x, plateRect.y + 50, plateRect.width, plateRect.height - 50);
		
		// Starting with the unpause rate makes Update hold timeScale at 1 until the player pauses.
		pausing = unpauseSpeed;
		// A GameObject tagged "Mission" must exist when this runs, or this line throws.
		mission = GameObject.FindGameObjectWithTag("Mission").GetComponent<Mission>();
		
		quitPosition.x = 20;
		quitPosition.y = Screen.height - 60 - size.y;

		replayPosition.x = Screen.width - size.x - 20;
		replayPosition.y = Screen.height - 60 - size.y;
		
		for (int i = 0; i < GetComponents<AudioSource>().Length; i++)
		{
			AudioSource audioSource = GetComponents<AudioSource>()[i];
			if (audioSource.clip.name == "ButtonClick")
			{
				clickSound = audioSource;
			}
			if (audioSource.clip.name == "ButtonOver")
			{
				hoverSound = audioSource;
			}
		}
	}
	
	void Update()
	{
		radarAngle -= Time.deltaTime * radarSpeed;

		// The ramp uses Time.fixedDeltaTime, which timeScale does not scale, so it keeps moving
		// while the game is stopped; the scaled Time.deltaTime would be 0 there and play could
		// never resume. With a fixed step of 0.02 s and a rate of -2, timeScale falls by 0.04 per
		// frame and goes from 1 to 0 in 25 frames.
		Time.timeScale += pausing * Time.fixedDeltaTime;
		// The rate is added on every frame, even after the target is reached, so these clamps hold
		// timeScale within 0 to 1.
		if (Time.timeScale < 0)
		{
			Time.timeScale = 0;
		}
		if (Time.timeScale > 1)
		{
			Time.timeScale = 1;
		}
		
		// Pausing can only be toggled after the intro is dismissed and while no fade runs; a press
		// flips the rate, so a half-finished ramp reverses from its current timeScale.
		if (mission.Started && !mission.FadingIn && !mission.FadingOut && (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.P) || (Input.GetKeyDown(KeyCode.Escape) && Application.platform == RuntimePlatform.Android)))
		{
			pausing = (pausing == unpauseSpeed ? pauseSpeed : unpauseSpeed);
		}
	}
	
	void OnGUI()
	{
		Event e = Event.current;
		
		// Radar
		radarRect = new Rect(Screen.width - radarWidth - margine, margine, radarWidth, radarWidth);
		
		// Health bar rect
		healthBarRect = new Rect(margine + 1, margine + 26, healthBarWidth, 9);
		
		// Objectives rect
		objectiveRect = new Rect(margine + 150, margine, 370, 37);
		
		// Passengers count
		passengersRect = new Rect(margine + 105, margine - 15, 30, 30);
		
		// Sound icons
		soundToggleRect = new Rect(Screen.width - 32, 0, 32, 32);
		
		// Hide HUD if we loose and during the transition states
		if ((character && mission.Running))
		{
			// Rotate the radar sweep
			GUIUtility.RotateAroundPivot(-radarAngle, radarRect.center);
			GUI.DrawTexture(radarRect, radarLayer01);
			GUIUtility.RotateAroundPivot(radarAngle, radarRect.center);
			
			// Draw the enemies
			Vector2 playerPosition = new Vector2(character.gameObject.transform.position.x, character.gameObject.transform.position.z);
			foreach (GameObject enemy in character.gameObject.GetComponent<HelicopterController>().Enemies)
			{
				Vector2 enemyPosition = new Vector2(enemy.transform.position.x, enemy.transform.position.z);
				float distance = Vector2.Distance(enemyPosition, playerPosition);
				// The enemies must be within ALERT_RANGE to be shown
				if (distance < Globals.ALERT_RANGE)
				{				
					// Get the dir to the enemy from the player
					Vector2 dir = new Vector2(playerPosition.x - enemyPosition.x, enemyPosition.y - playerPosition.y);
					dir.Normalize();
					
					// Rotate the dir according to the player angle
					float angle = character.gameObject.transform.eulerAngles.y *  Mathf.PI / 180 - Mathf.PI / 2;
				
					Vector2 newDir = new Vector2(dir.x * Mathf.Sin(angle) - dir.y * Mathf.Cos(angle), 
												dir.x * Mathf.Cos(angle) + dir.y * Mathf.Sin(angle));
					
					// Scale to the size of the radar
					newDir *=  radarRect.width / 2 - 2;
					// Finally add the enemy position in the radar aproximation according to the distance of the enemy
    				float radarX = newDir.x * (distance / Globals.ALERT_RANGE) + radarRect.x + radarRect.width / 2;
    				float radarY = newDir.y * (distance / Globals.ALERT_RANGE) + radarRect.y + radarRect.height / 2;
					
					// Draw the enemy mark
					GUI.DrawTexture(new Rect(radarX - 2, radarY - 2, 4, 4), radarMark);
 				}
 				
			}
			
			// Draw the objective
			Vector2 objectivePosition = GameObject.FindGameObjectWithTag("Mission").GetComponent<Mission>().ObjectivePosition;
			float distanceToObjective = Vector2.Distance(objectivePosition, playerPosition);
			Vector2 dirToObjective = new Vector2(playerPosition.x - objectivePosition.x, objectivePosition.y - playerPosition.y);
			dirToObjective.Normalize();
			
			// Rotate the dir according to the player angle
			float objectiveAngle = character.gameObject.transform.eulerAngles.y *  Mathf.PI / 180 - Mathf.PI / 2;
		
			Vector2 newObjectiveDir = new Vector2(dirToObjective.x * Mathf.Sin(objectiveAngle) - dirToObjective.y * Mathf.Cos(objectiveAngle), 
											dirToObjective.x * Mathf.Cos(objectiveAngle) + dirToObjective.y * Mathf.Sin(objectiveAngle));
			
			// Scale to the size of the radar
			newObjectiveDir *=  radarRect.width / 2 - 2;
			// Finally add the objective position in the radar aproximation according to the distance of the objective
    		float radarObjectiveX = newObjectiveDir.x * (Mathf.Min(distanceToObjective, Globals.ALERT_RANGE) / Globals.ALERT_RANGE) + radarRect.x + radarRect.width / 2;
    		float radarObjectiveY = newObjectiveDir.y * (Mathf.Min(distanceToObjective, Globals.ALERT_RANGE) / Globals.ALERT_RANGE) + radarRect.y + radarRect.height / 2;
			
			// Clamp the objective mark to fit into the circle
			radarObjectiveX -= (radarObjectiveX - radarRect.center.x) / (radarRect.width) * 10;
			radarObjectiveY -= (radarObjectiveY - radarRect.center.y) / (radarRect.height) * 10;
			
			GUI.DrawTexture(new Rect(radarObjectiveX - 5, radarObjectiveY - 5, 10, 10), objective);	
				
			// The second radar layer is drawn after the marks, so it covers them.
			GUI.DrawTexture(radarRect, radarLayer02);
			
			// Style 1 is used when muted and 0 otherwise, so the icon shows the current state; a
			// click flips the global mute.
			if (GUI.Button(soundToggleRect, "", skin.customStyles[Globals.getMute() ? 1 : 0]))
			{
				Globals.setMute(!Globals.getMute());
			}
			
			// Health bar
			GUI.DrawTexture(healthObjectivesRect, healthBarLayer01);
			// Fill width scales with character.Life: at 1 it spans all 134 px, at 0.5 it spans 67.
			GUI.DrawTexture(new Rect(healthBarRect.x, healthBarRect.y, healthBarWidth * character.Life, healthBarRect.height), healthBarLayer02);
			
			// Objective
			GUI.Label(objectiveRect, mission.Objective, skin.label);
			
			// Passengers count
			GUI.Label(passengersRect, character.gameObject.GetComponent<HelicopterController>().NumberOfPassengers.ToString(), skin.customStyles[6]);
			
			// Weapon icons
			switch (character.gameObject.GetComponent<HelicopterController>().Weapon)
			{
			case 0:
				GUI.DrawTexture(bulletRect, bulletActive);
				GUI.DrawTexture(missileRect, missileInactive);
				GUI.DrawTexture(homingMissileRect, homingMissileInactive);
				break;
			case 1:
				GUI.DrawTexture(bulletRect, bulletInactive);
				GUI.DrawTexture(missileRect, missileActive);
				GUI.DrawTexture(homingMissileRect, homingMissileInactive);
				break;
			case 2:
				GUI.DrawTexture(bulletRect, bulletInactive);
				GUI.DrawTexture(missileRect, missileInactive);
				GUI.DrawTexture(homingMissileRect, homingMissileActive);
				break;
			}
			
			
			// Missile count
			GUI.Label(missileNumberRect, character.gameObject.GetComponent<HelicopterController>().NumOfMissiles.ToString(), skin.customStyles[6]);
			
			// Homing missile count
			GUI.Label(homingMissileNumberRect, character.gameObject.GetComponent<HelicopterController>().NumOfHomingMissiles.ToString(), skin.customStyles[6]);
			
			// Land text
			GUI.Label(landTextRect, character.gameObject.GetComponent<HelicopterController>().HelipadInstruction, skin.customStyles[7]);		
		}
		else if (!mission.FadingIn && !mission.FadingOut && character)
		{
			// Plate
			GUI.DrawTexture(plateRect, plate);
			
			// Before the start, the plate shows the intro texts and buttons; after it, the outro
			// texts.
			if (!mission.Started)
			{
				// Texts
				GUI.Label(missionTitleRect, mission.IntroTitle, skin.customStyles[4]);
				GUI.Label(missionDescriptionRect, mission.IntroDescription, skin.customStyles[5]);

				Rect playButton = new Rect(10, Screen.height - 130, 250, 75);
				Rect startButton = new Rect(Screen.width / 2 - 125, Screen.height - 246, 250, 50);
				
				// Hover works by testing the mouse position on each OnGUI call, so drawing swaps
				// the texture without any GUI control.
				if (startButton.Contains(e.mousePosition))
				{
					GUI.DrawTexture(startButton, startGame_hover, ScaleMode.StretchToFill, true, 10);
				}
				else
				{
					GUI.DrawTexture(startButton, startGame, ScaleMode.StretchToFill, true, 10);
				}
				
				Rect androidButton = new Rect(Screen.width - 250, Screen.height - 130, 250, 75);
				
				if (androidButton.Contains(e.mousePosition))
				{
					GUI.DrawTexture(androidButton, androidLogo_pressed, ScaleMode.StretchToFill, true, 10);
				}
				else
				{
					GUI.DrawTexture(androidButton, androidLogo, ScaleMode.StretchToFill, true, 10);
				}
				
				// Clicks come from the raw mouseDown event. Setting mission.Started switches this
				// plate to the outro texts and lets Update toggle pausing.
				if (e.type == EventType.mouseDown)
				{
					if (startButton.Contains(e.mousePosition))
					{
						mission.Started = true;
					}
					if (androidButton.Contains(e.mousePosition))
					{
						// Opens an external store page through FOG.API.
						FOG.API.GoToExternalURL("https://play.google.com/store/apps/details?id=com.example.cobratest");
					}
				}
			}
			else
			{
				// Texts
				GUI.Label(missionTitleRect, mission.OutroTitle, skin.customStyles[4]);
				GUI.Label(missionDescriptionRect, mission.OutroDescription, skin.customStyles[5]);
			}
		}
		
		// The buttons during pause
		if (Time.timeScale == 0)
		{
			GUI.Label(landTextRect, "Press esc or p to continue", skin.customStyles[7]);		
				
			Rect mainMenu = new Rect(20, Screen.height - 130, 250, 50);
			
			if (mainMenu.Contains(e.mousePosition))
			{
				GUI.DrawTexture(mainMenu, quitGame_hover, ScaleMode.StretchToFill, true, 10);
			}
			else
			{
				GUI.DrawTexture(mainMenu, quitGame, ScaleMode.StretchToFill, true, 10);
			}
			
			Rect replay = new Rect(Screen.width - 270, Screen.height - 130, 250, 50);
			
			if (replay.Contains(e.mousePosition))
			{
				GUI.DrawTexture(replay, retryGame_hover, ScaleMode.StretchToFill, true, 10);
			}
			else
			{
				GUI.DrawTexture(replay, retryGame, ScaleMode.StretchToFill, true, 10);
			}
				
			if (e.type == EventType.mouseDown)
			{
				if (replay.Contains(e.mousePosition))
				{
					// Reloads the current mission's scene by the name the Mission component gives.
					Application.LoadLevel(mission.ThisMission);
				}
				if (mainMenu.Contains(e.mousePosition))
				{
					Application.LoadLevel("MainMenu");
				}
			}
		}
	}
}
