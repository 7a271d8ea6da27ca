/*
 * The captain starts on board. Killing over half the enemies opens a southern area, and unloading
 * there reaches the final objective.
 */
using UnityEngine;

public class Mission04 : Mission {
	
	protected int numberOfEnemies;
	
	public Mission04() : base(new Rect(-500, -500, 3000, 1000), new string[] {
        "Return captain back to base.",
		"We have taken up shelter in secondary base. Bring captain here.",
        "Mission accomplished!"
    }) {
		this.nextMission = "Mission05";
		this.prevMission = "Mission03";
		this.thisMission = "Mission04";
		this.introTitle = titles[3];
		this.outroTitle = titles[4];
		this.introDescription = descriptions[3];
		this.outroDescription = descriptions[4];
		this.missionNum = 4;
	}
	
	public override void Start() {
		base.Start();
		// Setting one passenger at Start means case 1 completes on unloading.
		helicopter.GetComponent<HelicopterController>().NumberOfPassengers = 1;
		objectivePosition = new Vector2(-106, -324);
		numberOfEnemies = GameObject.FindGameObjectsWithTag("Enemy").Length;
	}
	
	public override void Update () {
		base.Update();
	}
	
	public override void InternalUpdate() {
		base.InternalUpdate();
		switch (objective) {
        case 0: // Return captain back to base
            // Integer halving applies here. With 7 enemies at the start, 7 / 2 = 3, so at most 2
            // may remain.
            if ((GameObject.FindGameObjectsWithTag("Enemy").Length < numberOfEnemies / 2)) {
                ++objective;
                boundaries = new Rect(-500, -2500, 1000, 3000);
                objectivePosition = new Vector2(96, -2256);
            }
            break;
        case 1: // Bring captain here
            if (helicopter.GetComponent<HelicopterController>().NumberOfPassengers == 0) {
                ++objective;
            }
            break;
		}
		if (objective != -1 && helicopter.GetComponent<Character>().Life == 0) {
			objective = -1;
		}
	}
}
