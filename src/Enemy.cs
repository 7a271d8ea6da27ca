using UnityEngine;

/// <summary>
/// Notices the helicopter within Globals.ALERT_RANGE, joins its enemy list and, given a bullet
/// prefab, fires at it; given a drop prefab, leaves it where it is destroyed.
/// </summary>
public class Enemy : MonoBehaviour {
	
	public GameObject bulletResource;
	public float bulletsPerSecond = 1.0f;
	public GameObject dropResource;
	
	protected bool alerted = false;
	protected float fireTime = 0;
	protected GameObject helicopter;
	
	void Update () {
		helicopter = GameObject.FindGameObjectWithTag("MI24");
		if (!helicopter) {
			return;
		}
		if (!alerted && Vector3.Distance(transform.position, helicopter.transform.position) < Globals.ALERT_RANGE) {
			alerted = true;
			helicopter.GetComponent<HelicopterController>().Enemies.Add(gameObject);
		}
		if (alerted && bulletResource) {
			fireTime += Time.deltaTime;
			if (fireTime >= 1 / bulletsPerSecond) {
				fireTime -= 1 / bulletsPerSecond;
				GameObject bullet = Instantiate(bulletResource) as GameObject;
				bullet.layer = LayerMask.NameToLayer("EnemyBullets");
				bullet.transform.position = transform.position;
				bullet.transform.LookAt(helicopter.transform.position);
			}
		}
	}
	
	void OnDestroy () {
		if (helicopter) {
			helicopter.GetComponent<HelicopterController>().Enemies.Remove(gameObject);
		}
		if (dropResource) {
			GameObject drop = Instantiate(dropResource) as GameObject;
			drop.transform.position = transform.position;
		}
	}
	
	public bool Alerted {
		get { return alerted; }
	}
}
