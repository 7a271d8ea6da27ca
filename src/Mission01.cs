/*
 * Training mission whose objectives advance one step at a time as InternalUpdate detects each
 * condition. The marker moves from the barrels to the bunker and then to a fixed point. Reaching
 * index 7, the last text, lets the base class fade out and load Mission02. The helicopter's life
 * is kept from falling below 0.5.
 */
using UnityEngine;

public class Mission01 : Mission {
	
	protected GameObject barrels;
	protected GameObject oldBunker;
	protected GameObject[] abandonedTanks;
	
	public Mission01() : base(new Rect(-500, -500, 1000, 1000), new string[] {
		"Use W/A/S/D to move!\nGet close to barrels!",
        "Use LMB to shoot!\nDestroy the barrels!",
        "Some enemies may drop weapons cache!\nGo over missiles to pick them up!",
        "Use 1/2/3 to switch weapons!\nPress 2 to equip missile launcher!",
        "Blow up that old bunker!\nStrafe using Q/E to avoid being hit.",
        "Pick up homing missiles and press 3 to equip them!",
        "With homing missiles equipped, use TAB to switch target!\nDestroy abandoned tanks!",
        "Training accomplished!"
    }) {
		this.nextMission = "Mission02";
		this.prevMission = "MainMenu";
		this.thisMission = "Mission01";
		this.introTitle = titles[0];
		this.outroTitle = titles[1];
		this.introDescription = descriptions[0];
		this.outroDescription = descriptions[1];
		this.missionNum = 1;
	}
	
	public override void Start() {
		base.Start();
		barrels = GameObject.FindGameObjectWithTag("Barrels");
		oldBunker = GameObject.FindGameObjectWithTag("OldBunker");
		abandonedTanks = GameObject.FindGameObjectsWithTag("AbandonedTank");
		// Start needs tagged Barrels and OldBunker objects in the scene, because it and case 3
		// read their positions.
		objectivePosition = new Vector2(barrels.transform.position.x, barrels.transform.position.z);
	}
	
	public override void Update () {
		base.Update();
    }

    public override void InternalUpdate() {
		base.InternalUpdate();
		switch (objective) {
        case 0: // Find barrels
            // The step advances when the barrels' Enemy component reports Alerted.
            if (barrels && barrels.GetComponent<Enemy>().Alerted) {
                ++objective;
            }
            break;
        case 1: // Destroy barrels
            if (!barrels) {
				++objective;
            }
            break;
        case 2: // Collect missiles
            if (helicopter.GetComponent<HelicopterController>().NumOfMissiles > 0) {
                ++objective;
            }
            break;
        case 3: // Equip missiles
            if (helicopter.GetComponent<HelicopterController>().Weapon == 1) {
                ++objective;
                objectivePosition = new Vector2(oldBunker.transform.position.x, oldBunker.transform.position.z);
            }
            break;
        case 4: // Destroy old bunker
            if (!oldBunker) {
                ++objective;
            }
            break;
        case 5: // Equip homing missiles
            // The step also advances if every abandoned tank is already gone, so skipping the
            // homing missiles cannot stall training.
            if ((helicopter.GetComponent<HelicopterController>().NumOfHomingMissiles > 0 &&
                helicopter.GetComponent<HelicopterController>().Weapon == 2) ||
				AbandonedTanksDestroyed) {
                ++objective;
                objectivePosition = new Vector2(-170, 260);
            }
            break;
		case 6: // Wait for enemies to die
			// The step waits until the helicopter controller's Enemies list is empty.
			if (helicopter.GetComponent<HelicopterController>().Enemies.Count == 0) {
				++objective;
			}
			break;
		}
		
		// Clamping life at 0.5 every frame keeps the helicopter from being destroyed here.
		if (helicopter.GetComponent<Character>().Life < 0.5f) {
            helicopter.GetComponent<Character>().Life = 0.5f;
        }
	}
	
	public bool AbandonedTanksDestroyed {
		get {
			// Destroyed objects compare equal to null, so the result is true once all tanks are
			// destroyed and also for an empty array.
			foreach (GameObject tank in abandonedTanks) {
				if (tank != null) {
					return false;
				}
			}
			return true;
		}
	}
}
