/*
 * Spawns a medkit that is thrown at a random angle and removed after 30 s if nobody takes it; when
 * the player touches it, the player's medic count goes up, a sound plays and the object hides
 * before being removed 3 s later.
 */
using UnityEngine;

public class HealthPickup : MonoBehaviour
{

    public float healthBonus;
    public AudioClip collect;
	
	Animator anim;

	public float volume = 1f;

	bool soundOff = false;

	void Awake() {
		if (PlayerPrefs.GetInt("soundOff")==1)
		{
			soundOff = true;
		} else {
			soundOff = false;
		}

		anim = transform.root.GetComponent<Animator>();
		anim.SetTrigger ("Land");
		// The animator is read from the root before detaching, so the pickup then moves on its
		// own.
		transform.parent = null;

		Vector3 myVec = Vector3.zero;

		float rndLeftRight = Random.Range(0f,1f);
		float sign = 1f;
		if (rndLeftRight <= 0.5f) { sign = -1f; }
		
		// For example forceX 20, forceY 15 and sign -1 give (-20, 15) * 35 = (-700, 525).
		float forceX = Random.Range(10f,27f);
		float forceY = Random.Range(10f,20f);
		myVec[0] = forceX*sign;
		myVec[1] = forceY;
		
		rigidbody2D.AddForce(myVec*10f*3.5f);
		
		Destroy (gameObject, 30f);
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
			
            other.GetComponent<LayBombs>().medicCount++;

            audio.clip = collect;

            if (!soundOff)
            {
                audio.Play();
            }
            // It is hidden and its colliders turned off instead of being destroyed at once, so the
            // collect sound can finish in the 3 s left.
            renderer.enabled = false;
            Collider2D[] colls = GetComponents<Collider2D>();

            foreach (Collider2D c in colls) {
                c.enabled = false;
            }

            Destroy(transform.root.gameObject, 3f);
        }

    }
}
