using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Survival mode: runs until the helicopter is lost and counts a battle point for every enemy
/// destroyed on the way.
/// </summary>
public class Survival : Mission {
	
	public static int battlePoints = 0;
	
	protected List<GameObject> enemies = new List<GameObject>();
	
	public Survival() : base(new Rect(-2500, -2500, 5000, 5000), new string[] {
		"Destroy as many enemies as you can!",
		// Never reached, so survival ends only when the helicopter is lost.
		"Survived!"
	}) {
		this.thisMission = "Survival";
		this.introTitle = "SURVIVAL";
		this.introDescription = "The enemy keeps coming and there is no way back. Hold out as long as you can and destroy as many of them as you can before they shoot you down.";
	}
	
	public override void Start() {
		base.Start();
		battlePoints = 0;
	}
	
	public override void Update() {
		base.Update();
	}
	
	public override void InternalUpdate() {
		base.InternalUpdate();
		// Every enemy seen before and gone now was destroyed.
		battlePoints += enemies.RemoveAll(enemy => !enemy);
		foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy")) {
			if (!enemies.Contains(enemy)) {
				enemies.Add(enemy);
			}
		}
	}
}
