/*
 * Return flight under the same (100, 100) movement limit. The last objective is reached when the
 * helicopter's XZ position comes within 100 units of the base marker at (96, -2256).
 */
using UnityEngine;

public class Mission08 : Mission {
	
	public Mission08() : base(new Rect(-500, -8500, 1000, 7000), new string[] {
        "Return to your base.",
        "Mission accomplished!"
    }) {
		this.nextMission = "Mission09";
		this.prevMission = "Mission07";
		this.thisMission = "Mission08";
		this.introTitle = titles[7];
		this.outroTitle = titles[8];
		this.introDescription = descriptions[7];
		this.outroDescription = descriptions[8];
		this.missionNum = 8;
	}
	
	public override void Start() {
		base.Start();
		objectivePosition = new Vector2(96, -2256);
		GameObject.FindGameObjectWithTag("MI24").GetComponent<HelicopterController>().MovementLimit = new Vector2(100, 100);
	}
	
	public override void Update() {
		base.Update();
	}

    public override void InternalUpdate() {
		base.InternalUpdate();
        switch (objective) {
        case 0: // Return to base
            // The step checks flat XZ distance only, so the helicopter's height does not matter.
            if (Vector2.Distance(objectivePosition, new Vector2(GameObject.FindGameObjectWithTag("MI24").transform.position.x, GameObject.FindGameObjectWithTag("MI24").transform.position.z)) < 100) {
                ++objective;
            }
            break;
        }
		
		if (objective != -1 && helicopter.GetComponent<Character>().Life == 0) {
			objective = -1;
		}
    }
}
