using UnityEngine;

public class BombPickup : MonoBehaviour
{

	public AudioClip pickupClip;

	private Animator anim;
	
	void Awake()
	{
		// Read once on spawn, so changing the sound setting later doesn't affect this pickup.
		if ( PlayerPrefs.GetInt("soundOff") == 1 ) {
			soundOff = true;
		} else {
			soundOff = false;
			}
		// Setting up references
		anim = transform.root.GetComponent<Animator>();
		
		// Set off the 'Land' animation
		anim.SetTrigger("Land");
		
		// After detaching, transform.root is the pickup itself, so the later root Destroy removes
		// only it.
		transform.parent = null;
		
		Vector3 dir = Vector3.zero;
		
		float randomSign = Random.Range(0f, 1f);
		 
		float sign = 1f;
		
		if ( randomSign <= 0.5f ) {
			sign = -1f;
		}
		
		float forceX = Random.Range(10.0f, 27.0f);
		float forceY = Random.Range(10.0f, 20.0f);
		
		dir.x = forceX * sign;
		dir.y = forceY;
		
		// Example: forceX 20 and forceY 15 give a force of (±700, 525).
		rigidbody2D.AddForce(dir*10f*3.5f);
		
		
		
		// An uncollected pickup is removed after 30 seconds.
		Destroy( this.gameObject, 30f);
		
	}

	public float volume = 1f;
	private bool soundOff;
	// When the player touches the pickup, give a bomb and remove the pickup
	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.tag == "Player")
		{ // if player take this
			// Play the pickup clip
			audio.clip = pickupClip;
			
			if ( !soundOff ) {
				audio.Play();	
			}
						
			LayBombs layBombs = other.GetComponent<LayBombs>();
			
			// Plus bomb
			layBombs.bombCount++;
			
			// Hidden and non-colliding at once, but destroyed 3 seconds later so the clip can
			// finish.
			renderer.enabled = false;
			
			var colliders = GetComponents<Collider2D>();

			foreach (var collider in colliders) {
			    collider.enabled = false;
			}
			
			Destroy( transform.root.gameObject, 3f);

		}
	}
	
}
