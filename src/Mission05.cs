/*
 * Ferries the platoon to a town drop-off and back, switching the town helipads between their
 * loading and unloading setups. Start also gives the helicopter 10 missiles.
 */
using UnityEngine;

public class Mission05 : Mission {
	
	public Mission05() : base(new Rect(-500, -2500, 1000, 1000), new string[] {
		"Pick up what was left of your platoon.",
        "Leave platoon in front of office building at the edge of town.",
        "Clear the extraction point and pick up your platoon.",
        "Return them back to base.",
        "Mission accomplished!"
    }) {
		this.nextMission = "Mission06";
		this.prevMission = "Mission04";
		this.thisMission = "Mission05";
		this.introTitle = titles[4];
		this.outroTitle = titles[5];
		this.introDescription = descriptions[4];
		this.outroDescription = descriptions[5];
		this.missionNum = 5;
	}
	
	public override void Start() {
		base.Start();
		objectivePosition = new Vector2(96, -2256);
		GameObject.FindGameObjectWithTag("MI24").GetComponent<HelicopterController>().numOfMissiles = 10;
	}
	
	public override void Update() {
		base.Update();
	}

    public override void InternalUpdate() {
		base.InternalUpdate();
        switch (objective) {
        case 0: // Collect your platoon
            if (helicopter.GetComponent<HelicopterController>().NumberOfPassengers > 0) {
                ++objective;
                boundaries = new Rect(-750, -4500, 1500, 3000);
				objectivePosition = new Vector2(272, -3627);
            }
            break;
        case 1: // Leave platoon in front of office
            if (helicopter.GetComponent<HelicopterController>().NumberOfPassengers == 0) {
                ++objective;
                objectivePosition = new Vector2(-300, -4142);
				GameObject[] helipads = GameObject.FindGameObjectsWithTag("Helipad");
				foreach (GameObject helipadO in helipads) {
					Helipad helipad = helipadO.GetComponent<Helipad>();
					// Load is set before the soldier count because the setter rebuilds soldiers
					// from the current load value. Those pads now report 6, so case 2 no longer
					// matches them.
					if (helipad.numberOfSoldiers == 4 && helipad.load) {
						helipad.load = false;
						helipad.NumberOfSoldiers = 6;
					}
				}
            }
            break;
        case 2: // Collect your platoon
            if (helicopter.GetComponent<HelicopterController>().NumberOfPassengers > 0) {
                ++objective;
                objectivePosition = new Vector2(96, -2256);
				GameObject[] helipads = GameObject.FindGameObjectsWithTag("Helipad");
				foreach (GameObject helipadO in helipads) {
					Helipad helipad = helipadO.GetComponent<Helipad>();
					// Only pads that still report 4 soldiers and load false match here. Their flag
					// is changed, but the soldiers are not rebuilt.
					if (helipad.numberOfSoldiers == 4 && !helipad.load) {
						helipad.load = true;
					}
				}
            }
            break;
        case 3: // Return them back to base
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
