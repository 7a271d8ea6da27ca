/*
 * Three-step mission: pick up the platoon, bring it home, then pick up the captain. The play area
 * starts at x -500 to 500 and z -500 to 2500, and it moves east after the drop-off.
 */
using UnityEngine;

public class Mission03 : Mission  {
	
	public Mission03() : base(new Rect(-500, -500, 1000, 3000), new string[] {
		"Your platoon is in conflict with enemy troops and they need medical care.",
        "Return them back to base!",
		"Captain was not with them. He is held captive at enemy base nearby. Go and help captain to get out.",
        "Mission accomplished!"
    }) {
		this.nextMission = "Mission04";
		this.prevMission = "Mission02";
		this.thisMission = "Mission03";
		this.introTitle = titles[2];
		this.outroTitle = titles[3];
		this.introDescription = descriptions[2];
		this.outroDescription = descriptions[3];
		this.missionNum = 3;
	}
	
	public override void Start() {
		base.Start();
		objectivePosition = new Vector2(3, 1933);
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
                // The waiting group is removed as soon as anyone boards.
                Object.Destroy(GameObject.FindGameObjectWithTag("HostageGroup"));
                objectivePosition = new Vector2(-106, -324);
            }
            break;
        case 1: // Return them back to base
            if (helicopter.GetComponent<HelicopterController>().NumberOfPassengers == 0) {
                ++objective;
                // The new rect spans x -500 to 2500 and z -500 to 500, which includes the marker
                // at (2041, -144).
                boundaries = new Rect(-500, -500, 3000, 1000);
                objectivePosition = new Vector2(2041, -144);
            }
            break;
        case 2: // Collect captain
            if (helicopter.GetComponent<HelicopterController>().NumberOfPassengers > 0) {
                ++objective;
            }
            break;
        }
		if (objective != -1 && helicopter.GetComponent<Character>().Life == 0) {
			objective = -1;
		}
	}
}
