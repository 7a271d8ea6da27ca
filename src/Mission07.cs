/*
 * Chase mission with the helicopter's MovementLimit set to (100, 100). Each frame the marker
 * tracks the Enemy6 object. Completion depends only on that object's position.
 */
using UnityEngine;

public class Mission07 : Mission {

	public Mission07() : base(new Rect(-500, -8500, 1000, 4000), new string[] {
        "We have lost the target. Destroy all convoys.",
        "Mission accomplished!"
    }) {
		this.nextMission = "Mission08";
		this.prevMission = "Mission06";
		this.thisMission = "Mission07";
		this.introTitle = titles[6];
		this.outroTitle = titles[7];
		this.introDescription = descriptions[6];
		this.outroDescription = descriptions[7];
		this.missionNum = 7;
	}
	
	public override void Start() {
		base.Start();
		GameObject.FindGameObjectWithTag("MI24").GetComponent<HelicopterController>().MovementLimit = new Vector2(100, 100);
	}
	
	public override void Update() {
		base.Update();
		// The marker is updated after base.Update, so InternalUpdate sees last frame's marker.
		objectivePosition = new Vector2(GameObject.FindGameObjectWithTag("Enemy6").transform.position.x, GameObject.FindGameObjectWithTag("Enemy6").transform.position.z);
	}

    public override void InternalUpdate() {
		base.InternalUpdate();
        switch (objective) {
        case 0: // Chase the convoy
            // This completes once Enemy6 is south of z -8000, inside the area's z range of -8500
            // to -4500.
            if (GameObject.FindGameObjectWithTag("Enemy6").transform.position.z < -8000) {
                ++objective;
            }
            break;
        }
		
		if (objective != -1 && helicopter.GetComponent<Character>().Life == 0) {
			objective = -1;
		}
    }
}
