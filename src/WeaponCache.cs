using UnityEngine;

/// <summary>
/// A pickup dropped by enemies; flying into it adds its missiles and homing missiles.
/// </summary>
public class WeaponCache : MonoBehaviour {
	
	public int missiles = 10;
	public int homingMissiles = 4;
	
	void OnCollisionEnter(Collision collision) {
		HelicopterController helicopter = collision.gameObject.GetComponent<HelicopterController>();
		if (helicopter) {
			helicopter.NumOfMissiles += missiles;
			helicopter.NumOfHomingMissiles += homingMissiles;
			Destroy(gameObject);
		}
	}
}
