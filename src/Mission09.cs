/*
 * Marks the cache at (-3000, -2000) and gives the helicopter 10 missiles. The mission reaches its
 * final objective once no Enemy-tagged object remains anywhere in the scene.
 */
using UnityEngine;

public class Mission09 : Mission {

	public Mission09() : base(new Rect(-3500, -2500, 4000, 1000), new string[] {
        "Secure the weapon cache.",
        "Mission accomplished!"
    }) {
		this.nextMission = "Mission10";
		this.prevMission = "Mission08";
		this.thisMission = "Mission09";
		this.introTitle = titles[8];
		this.outroTitle = titles[9];
		this.introDescription = descriptions[8];
		this.outroDescription = descriptions[9];
		this.missionNum = 9;
	}
	
	public override void Start() {
		base.Start();
		objectivePosition = new Vector2(-3000, -2000);
		GameObject.FindGameObjectWithTag("MI24").GetComponent<HelicopterController>().numOfMissiles = 10;
	}
	
	public override void Update() {
		base.Update();
	}

    public override void InternalUpdate() {
		base.InternalUpdate();
        switch (objective) {
        case 0: // Clear enemies
            if (GameObject.FindGameObjectsWithTag("Enemy").Length == 0) {
                ++objective;
            }
            break;
        }
		
		if (objective != -1 && helicopter.GetComponent<Character>().Life == 0) {
			objective = -1;
		}
    }
}
