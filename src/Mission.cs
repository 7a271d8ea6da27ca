/*
 * Base for every mission. It holds the map boundary, the objective texts and the current objective
 * index, and it runs a fade on the child Fader texture. Nothing runs until Started is set true.
 * After that, a 2-second fade-in plays, then subclasses' InternalUpdate runs each frame while the
 * helicopter exists. Reaching the last objective, or losing the helicopter object, starts a
 * 2-second fade-out. After the fade-out, the next mission loads, or a lose scene loads. Start
 * saves unlocked progress through FOG.API.
 */
using UnityEngine;

public class Mission : MonoBehaviour {
	
	protected UnityEngine.Rect boundaries;
	protected string[] objectives;
	protected int objective;
	protected Vector2 objectivePosition;
	protected float endTime;
    protected float endTimeMax;
	protected float startTime;
    protected float startTimeMax;
	protected string nextMission;
	protected string prevMission;
	protected string thisMission;
	protected string introTitle;
	protected string outroTitle;
	protected string introDescription;
	protected string outroDescription;
    protected bool started;
	protected int missionNum;
	protected GameObject helicopter;
	
	/// <summary>
	/// Subclasses set mission names, titles, texts and missionNum after this runs.
	/// </summary>
	public Mission(UnityEngine.Rect boundaries, string[] objectives) {
		this.boundaries = boundaries;
		this.objectives = objectives;
		this.objective = 0;
		this.endTimeMax = this.endTime = 2.0f;
        this.startTimeMax = this.startTime = 2.0f;
		this.nextMission = "";
		this.introTitle = "";
		this.outroTitle = "";
		this.introDescription = "";
		this.outroDescription = "";
        this.started = false;
	}
	
	/// <summary>
	/// Mission N uses entry N-1 of titles and descriptions for its intro and entry N for its outro.
	/// </summary>
	protected static string[] titles = {
        "TRAINING",
        "RESCUE",
		"HELP",
        "ESCAPE",
        "OFFENSE IS THE BEST DEFENSE",
        "ENEMY HEADQUARTERS",
		"CHASE",
        "RUN FOR YOUR LIFE",
        "SCAVENGE",
        "LAST STAND",
		"",
    };
	
	protected static string[] descriptions = {
        "We usually don't send rookies like you to war without proper training, but the opposition put pressure on us and we must use every man we have as best as we can. Count this as your final training day. Follow the instructions you will be provided along the way, and complete your training.",
        "This is your first assignment, soldier. Your platoon was sent to scout the area and they have been captured. They've managed to send us SOS message. The signal came from the small enemy base nearby. You need to go there, rescue them, and return them back to base.",
        "Your platoon is caught up in enemy fire. Last time we heard of them, there were wounded. I hardly think that they will be taken for interrogation this time, more likely they will be killed on spot. They need your help now more than ever. Find them and return them back to base for medical care.",
        "You have proven yourself a few times now, and I know that the Captain is safe with you. This should be an easy assignment. Return Captain back to base.",
        "As you could see, our primary base is now in hands of our enemies. We did not gave up easily. Not all of us managed to escape. But we know where enemies have taken our boys. Take what was left of your platoon and take them to a rescue mission to the office buildings at the very edge of the town.",
        "One of your rescued guys got some intelligence while he was captured. Now we know that their commander is hiding in a building nearby. Go there and strike while they least expect it.",
        "Good job soldier, but it seems that Enemy 6 was not in that building. They are preparing the convoy for move out. Though, your helicopter is broken and you probably won't be able to reach full speed, you have a chance to end this war. Chase them and destroy their convoy. One more thing. Expect heavy artillery along the way. ",
        "You almost killed him. The bastard managed to escape. You are now deep into enemy territory. Get out before you get shot down, and return back to your base.",
        "Glad to see you back safe. We are preparing for the final blow. But our supplies have been depleted. Find the weapons cache not far away and stock up for the final push. Destroy as many enemies as you can along the way.",
        "I won't lie to you, son! This is probably a suicide mission! But we can not wait any further. This is the final attack on the enemy's headquarters. Kill the enemy and end this war!  You have all supplies that you need. Don't fail us now.",
		"",
    };
	
	public void saveGame() {
		if (thisMission == "Survival" || thisMission == null) {
            // do nothing 
            return;
        }
		
        // Progress only rises. Replaying an earlier mission keeps levelUnlocked, but that value is
        // still saved.
        if (missionNum > Globals.levelUnlocked) {
            Globals.levelUnlocked = missionNum;
        }
		
        JSONObject data = new JSONObject();
        data.AddField("last_level", Globals.levelUnlocked);
        // The save completes asynchronously, and its result reaches OnStorageSaved.
        FOG.API.SaveStorage(data, OnStorageSaved);
    }

    void OnStorageSaved(bool success)
    {
        if (success) Debug.Log("Storage Updated");
        else Debug.Log("Failed to update storage");
    }

	public virtual void Start() {
		helicopter = GameObject.FindGameObjectWithTag("MI24");
		Color newColor = transform.FindChild("Fader").gameObject.GetComponent<GUITexture>().color;
        // The fader stays fully opaque until Started is true. On the first frame of the fade-in it
        // drops to about half.
        transform.FindChild("Fader").gameObject.GetComponent<GUITexture>().color = new Color(newColor.r, newColor.g, newColor.b, 1.0f);
		saveGame();
	}
	
	public virtual void Update () {
		// Neither the fade nor the debug keys work until Started is set true from outside.
		if (started) {
            // The countdown below clamps startTime to exactly 0, so this equality holds once the
            // fade-in ends.
            if (startTime == 0) {
                if (helicopter) {
                    InternalUpdate();
                }
                // Objective -1 alone does not start the fade-out, which needs the last objective
                // or a missing helicopter. After one second, endTime 1 gives alpha (1 - 0.5) * 0.5
                // = 0.25.
                if (objective == objectives.Length - 1 || !helicopter) {
                    endTime -= Time.deltaTime;
                    if (endTime < 0)
                        endTime = 0;
                    Color newColor = transform.FindChild("Fader").gameObject.GetComponent<GUITexture>().color;
                    transform.FindChild("Fader").gameObject.GetComponent<GUITexture>().color = new Color(newColor.r, newColor.g, newColor.b, (1.0f - endTime / endTimeMax) * 0.5f);
                }
                // If the helicopter still exists, the mission counts as won. Otherwise the failed
                // mission name is stored and the survival or normal lose scene loads.
                if (endTime <= 0) {
                    if (helicopter) {
                        Application.LoadLevel(nextMission);
                    }
                    else {
                        Globals.FAILED_MISSION = thisMission;
                        if (IntroTitle == "SURVIVAL") {
                            Application.LoadLevel("survivalEnd");
                        }
                        else {
                            Application.LoadLevel("Lose");
                        }
                    }
                }

                // I, O and U load the previous, next and current mission scenes.
                if (Input.GetKeyDown(KeyCode.I))
                {
                    Application.LoadLevel(prevMission);
                }

                if (Input.GetKeyDown(KeyCode.O))
                {
                    Application.LoadLevel(nextMission);
                }
				
				if (Input.GetKeyDown(KeyCode.U)) {
					Application.LoadLevel(thisMission);
				}
            }
            else {
                // During fade-in, alpha falls from 0.5 to 0. For example, startTime 1.5 gives
                // 0.375.
                startTime -= Time.deltaTime;
                if (startTime < 0)
                    startTime = 0;
                Color newColor = transform.FindChild("Fader").gameObject.GetComponent<GUITexture>().color;
                transform.FindChild("Fader").gameObject.GetComponent<GUITexture>().color = new Color(newColor.r, newColor.g, newColor.b, (startTime / startTimeMax) * 0.5f);
            }
        }
	}
	
	/// <summary>
	/// Subclasses put their per-frame objective checks here.
	/// </summary>
	public virtual void InternalUpdate() {
		
	}
	
	public Rect Boundaries {
		get { return boundaries; }
		set { boundaries = value; }
	}
	
	public string Objective {
		get { 
            // -1 marks a failed mission, and any other value must index objectives.
            if (objective == -1) {
                return "Mission failed!";
            }
	        return objectives[objective];
        }
	}
	
	public Vector2 ObjectivePosition {
        get { return objectivePosition; }
    }

    public bool Running {
        get {
            // True only between the fades, after the fade-in and before the fade-out.
            return startTime == 0 && endTime == endTimeMax;
        }
    }

    public bool FadingIn {
        get {
            // The strict bounds make this false before the first countdown frame and after the
            // fade ends.
            return startTime > 0 && startTime < startTimeMax;
        }
    }

    public bool FadingOut {
        get {
            return endTime > 0 && endTime < endTimeMax;
        }
    }
	
	public string IntroDescription {
		get { return introDescription; }
	}
	
	public string IntroTitle {
		get { return introTitle; }
	}
	
	public string OutroDescription {
		get { return outroDescription; }
	}
	
	public string OutroTitle {
		get { return outroTitle; }
	}
	
	public bool Started {
        get { return started; }
        set { started = value; }
    }
	
	public string ThisMission {
		get { return thisMission; }
	}
}
