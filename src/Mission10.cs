using UnityEngine;

/// <summary>
/// Final level: destroy the enemy headquarters.
/// </summary>
public class Mission10 : Mission {

	public Mission10() : base(new Rect(-3500, -2500, 4000, 1000), new string[] {
        "Destroy the enemy headquarters.",
        "Mission accomplished!"
    }) {
		this.nextMission = "Win";
		this.prevMission = "Mission09";
		this.thisMission = "Mission10";
		this.introTitle = titles[9];
		this.outroTitle = titles[10];
		this.introDescription = descriptions[9];
		this.outroDescription = descriptions[10];
		this.missionNum = 10;
	}
	
	public override void Start() {
		base.Start();
		// The map position takes x and z, the ground plane. Start throws if no active object
		// carries the Headquarters tag.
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
		
		// Checked after the advance, so losing the helicopter in the frame the headquarters falls
		// still marks failure.
		if (objective != -1 && helicopter.GetComponent<Character>().Life == 0) {
			objective = -1;
		}
    }
}
