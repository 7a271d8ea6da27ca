using UnityEngine;

/// <summary>
/// A missile that turns toward its Target while the target exists.
/// </summary>
public class HomingMissile : Bullet {
	
	public float turnRate = 3.0f;
	
	protected GameObject target;
	
	protected override void Update () {
		if (target) {
			transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(target.transform.position - transform.position), turnRate * Time.deltaTime);
		}
		base.Update();
	}
	
	public GameObject Target {
		get { return target; }
		set { target = value; }
	}
}
