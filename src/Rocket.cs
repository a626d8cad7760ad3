using UnityEngine;

public class Rocket : MonoBehaviour
{
	public GameObject explosion;

	// Use this for initialization
	void Start ()
	{
		// Destroy the rocket after 2 seconds if it doesn't get destroyed before then.
		Destroy(gameObject, 2f);
	}

	void OnExplode() {
				// A random spin around z varies how each explosion looks.
				Quaternion randomRotation = Quaternion.Euler(0f, 0f, Random.Range(0f, 360f));
				Instantiate(explosion, transform.position, randomRotation);
	}

	/// <summary>
	/// Dead enemies let the rocket pass. Any other collider except the player's explodes it.
	/// </summary>
	void OnTriggerEnter2D (Collider2D col) {
		if (col.tag == "Enemy") {
			Enemy e = col.gameObject.GetComponent<Enemy>();
			if (!e.dead){
				e.Hurt();
				OnExplode();
				Destroy (gameObject);
			}
			}
		else
		if (col.gameObject.tag != "Player") { // ignore player's collisions
			OnExplode ();
			Destroy (gameObject);
		}
	}

}
