using UnityEngine;

/// <summary>
/// Anything that can be hit: Life runs from 1 down to 0 as damage is taken.
/// </summary>
public class Character : MonoBehaviour {
	
	public float healthPoints = 100.0f;
	public GameObject explosionResource;
	
	protected float life = 1.0f;
	
	/// <summary>
	/// Lowers Life by damage divided by the health points, never below 0.
	/// </summary>
	public void hit(float damage) {
		life = Mathf.Max(life - damage / healthPoints, 0.0f);
	}
	
	public float Life {
		get { return life; }
		set { life = value; }
	}
	
	public GameObject ExplosionResource {
		get { return explosionResource; }
	}
}
