using UnityEngine;

/// <summary>
/// Bullets and missiles: fly along their forward, expire after lifeTime and damage the Character
/// they strike.
/// </summary>
public class Bullet : MonoBehaviour {
	
	public float speed = 500.0f;
	public float damage = 10.0f;
	public float lifeTime = 3.0f;
	
	protected virtual void Update () {
		transform.Translate(0, 0, speed * Time.deltaTime);
		lifeTime -= Time.deltaTime;
		if (lifeTime <= 0) {
			Destroy(gameObject);
		}
	}
	
	void OnCollisionEnter(Collision collision) {
		Character character = collision.gameObject.GetComponent<Character>();
		if (character) {
			character.hit(damage);
			// A struck object left without life is replaced by its explosion.
			if (character.Life == 0) {
				GameObject explosion = Instantiate(character.ExplosionResource) as GameObject;
				explosion.transform.position = collision.gameObject.transform.position;
				Destroy(collision.gameObject);
			}
		}
		Destroy(gameObject);
	}
}
