/*
 * A pickup-and-return mission in the area from x -2500 to 500 and z -500 to 500. Picking up any
 * passenger moves the marker home, and dropping all of them reaches the final objective.
 */
using UnityEngine;

public class Mission02 : Mission  {
	
	public Mission02() : base(new Rect(-2500, -500, 3000, 1000), new string[] {
		"Your platoon has been captured! They are kept at the small enemy base nearby. You need to go there and rescue them.",
        "Return your platoon back to base!",
        "Mission accomplished!"
    }) {
		this.nextMission = "Mission03";
		this.prevMission = "Mission01";
		this.thisMission = "Mission02";
		this.introTitle = titles[1];
		this.outroTitle = titles[2];
		this.introDescription = descriptions[1];
		this.outroDescription = descriptions[2];
		this.missionNum = 2;
	}
	
	public override void Start() {
		base.Start();
		objectivePosition = new Vector2(-2004, -152);
	}
	
	public override void Update () {
		base.Update();
	}
	
	public override void InternalUpdate() {
		base.InternalUpdate();
		switch (objective) {
        case 0: // Collect your platoon
            if (helicopter.GetComponent<HelicopterController>().NumberOfPassengers > 0) {
                ++objective;
                objectivePosition = new Vector2(-106, -324);
            }
            break;
        case 1: // Return them back to base
            if (helicopter.GetComponent<HelicopterController>().NumberOfPassengers == 0) {
                ++objective;
            }
            break;
		}
		
		// The check against -1 sets failure once when life hits 0. The base class then waits for
		// the helicopter object to disappear.
		if (objective != -1 && helicopter.GetComponent<Character>().Life == 0) {
			objective = -1;
		}
	}
}
