/*
 * The marker sits at the Headquarters object's position, and the mission reaches its final
 * objective once no object with that tag exists.
 */
using UnityEngine;

public class Mission06 : Mission {

	public Mission06() : base(new Rect(-750, -5500, 1500, 4000), new string[] {
        "Destroy the building in which Enemy 6 is hiding.",
        "Mission accomplished!"
    }) {
		this.nextMission = "Mission07";
		this.prevMission = "Mission05";
		this.thisMission = "Mission06";
		this.introTitle = titles[5];
		this.outroTitle = titles[6];
		this.introDescription = descriptions[5];
		this.outroDescription = descriptions[6];
		this.missionNum = 6;
	}
	
	public override void Start() {
		base.Start();
		// Start requires a Headquarters object, because its position is read twice.
		objectivePosition = new Vector2(GameObject.FindGameObjectWithTag("Headquarters").transform.position.x, GameObject.FindGameObjectWithTag("Headquarters").transform.position.z);
	}
	
	public override void Update() {
		base.Update();
	}

    public override void InternalUpdate() {
		base.InternalUpdate();
        switch (objective) {
        case 0: // Destroy the headquarters
            if (!GameObject.FindGameObjectWithTag("Headquarters")) {
                ++objective;
            }
            break;
        }
		
		if (objective != -1 && helicopter.GetComponent<Character>().Life == 0) {
			objective = -1;
		}
    }
}
