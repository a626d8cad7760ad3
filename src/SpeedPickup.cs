using UnityEngine;

public class SpeedPickup : MonoBehaviour
{
	public AudioClip pickupClip;	
	public float volume=1.0f;

	private Animator anim;

	
	private bool soundOff;
	
	void Awake ()
	{
		if (PlayerPrefs.GetInt ("soundOff") == 1) {
			soundOff = true;
		} else {
			soundOff = false;
		}
		// Get a reference to the animator component on the parent transform of this pickup.
		anim = transform.root.GetComponent<Animator>();
		
		// Trigger the 'Land' animator state on the parent that this pickup belongs to.
		anim.SetTrigger("Land");
		
		// Detached so the throw force moves it on its own.
		transform.parent = null;
		
		Vector3 throwVector = Vector3.zero;
		
		// Left or right with equal chance. For example, x 20 and y 15 times 35 gives a force of
		// (±700, 525).
		float randomSign =  Random.Range(0.0f, 1.0f);
		
		float sign = 1;
		if (randomSign <=0.5f) {
			sign=-1;		
		}
		
		float forceX = Random.Range(10.0f, 27.0f);
		
		float forceY = Random.Range(10.0f, 20.0f);
		
		throwVector.x = forceX * sign;
		throwVector.y = forceY;
		rigidbody2D.AddForce(throwVector * 10f * 3.5f);
		// An uncollected pickup disappears after 30 s.
		Destroy (gameObject, 30f);
	}
	
	void OnTriggerEnter2D (Collider2D other)		
	{
		// If the colliding gameobject is the player...
		if (other.tag == "Player")
		{
			audio.clip=pickupClip;
			if (!soundOff) {
				audio.Play ();
			}
			// ... give the player an extra speed boost...
			other.GetComponent<LayBombs>().speedCount += 1;
			// Hidden and uncollidable at once so it cannot be collected twice. It stays alive 3 s
			// so the sound can finish.
			renderer.enabled=false;
			Collider2D[] cols=GetComponents<Collider2D>();
			foreach (Collider2D col in cols) {
				col.enabled=false;
			}
			// ... and Destroy the whole parent.
			Destroy(transform.root.gameObject, 3);
		}
	}
}
