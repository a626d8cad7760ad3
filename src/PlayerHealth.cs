using UnityEngine;
using System.Collections;

/// <summary>
/// Tracks player health, applies knockback damage on enemy contact, and ends the level through
/// Victory once health has reached zero.
/// </summary>
public class PlayerHealth : MonoBehaviour {

	public AudioClip[] ouchClips; 
	public float volume=1.0f;


	public float health = 100f;							// How much health the player has left.
	public float repeatDamagePeriod = 2f;				// How frequently the player can be damaged.
	public float hurtForce = 10f;						// The force with which the player is pushed when hurt.
	public float damageAmount = 2f;						// The amount of damage to take when enemies touch the player

	private Timer timerf;
	
	private SpriteRenderer healthBar;					// Reference to the sprite renderer of the health bar.
	private float lastHitTime;							// The time at which the player was last hit.
	private Vector3 healthScale;						// The local scale of the health bar initially (with full health).
	private PlayerControl playerControl;				// Reference to the PlayerControl script.
	private Animator anim;	
	private float timer = 0;
	private EndLevelMenu endMenu;
	
	private bool soundOff;
	
	private bool once = false;

	void Awake ()
	{
		if (PlayerPrefs.GetInt ("soundOff") == 1) {
			soundOff = true;
		} else {
			soundOff = false;
		}
		// Setting up the references.
		playerControl = GetComponent<PlayerControl>();
		endMenu = GameObject.Find ("EndLevel").GetComponent<EndLevelMenu> ();
		healthBar = GameObject.Find("HealthBar").GetComponent<SpriteRenderer>();
		anim=GetComponent<Animator>();
		timerf = GameObject.Find ("Timer").GetComponent<Timer> ();
		// Getting the intial scale of the healthbar (whilst the player has full health).
		healthScale = healthBar.transform.localScale;
	}


	/// <summary>
	/// While an enemy stays in contact, damage comes every 1.5 s of contact. The timer is reset
	/// only when it passes 1.5 s, so partial contact time carries over to the next enemy.
	/// </summary>
	void OnCollisionStay2D (Collision2D col)
	{
		// If the colliding gameobject is an Enemy...
		if (col.gameObject.tag == "Enemy")
		{
			timer+=Time.deltaTime;
			if (timer>1.5f){
				timer=0;
				
					// ... and if the player still has health...
					if(health > 0f)
					{
						// ... take damage and reset the lastHitTime.
						TakeDamage(col.transform); 
						lastHitTime = Time.time; 
						
					}
					// If the player doesn't have health, let him fall through and end the level.
					else
					{	
						// Death branch. Turning colliders into triggers lets the body fall through
						// the ground, and the "UI" sorting layer draws it above the scene.
						Collider2D[] cols=GetComponents<Collider2D>();
						
						foreach (Collider2D coll in cols) {
							coll.isTrigger=true;
						}
						
						SpriteRenderer[] renderers=GetComponentsInChildren<SpriteRenderer>();
						foreach (SpriteRenderer sr in renderers) {
							sr.sortingLayerName="UI";
						}
						
						GetComponent<PlayerControl>().enabled = false;
						GetComponentInChildren<Gun>().enabled = false;
						
						// ... trigger the 'Die' animation state...	
						anim.SetTrigger("Die");
						// This branch runs again on every qualifying contact, so Victory can be
						// started more than once. Its once flag guards only the effect setup.
						StartCoroutine ("Victory");
					}
			}
		}
	}

	/// <summary>
	/// Contact damage on first touch, limited to one hit per repeatDamagePeriod. It is independent
	/// of the timer used for continuous contact.
	/// </summary>
	void OnCollisionEnter2D (Collision2D col) 
	{
		// If the colliding gameobject is an Enemy...
		if(col.gameObject.tag == "Enemy" && Time.time > lastHitTime + repeatDamagePeriod)
		{
			// ... and if the time exceeds the time of the last hit plus the time between hits...

				
				// ... and if the player still has health...
				if(health > 0f)
				{
					// ... take damage and reset the lastHitTime.
					TakeDamage(col.transform); 
					lastHitTime = Time.time; 
					
				}
				// If the player doesn't have health, let him fall through and end the level.
				else
				{	
					Collider2D[] cols=GetComponents<Collider2D>();
					
					foreach (Collider2D coll in cols) {
						coll.isTrigger=true;
					}
					
					SpriteRenderer[] renderers=GetComponentsInChildren<SpriteRenderer>();
					foreach (SpriteRenderer sr in renderers) {
						sr.sortingLayerName="UI";
					}
					
					GetComponent<PlayerControl>().enabled = false;
					GetComponentInChildren<Gun>().enabled = false;
					
					// ... trigger the 'Die' animation state...	
					anim.SetTrigger("Die");
					StartCoroutine ("Victory");
				}
		}
	}

	/// <summary>
	/// Also runs on death. It moves the end effect to the camera's x and y, keeping its own z, and
	/// reports the level after 1.5 s.
	/// </summary>
	IEnumerator Victory ()
	{
		if (!once) {
			once=true;
			
			Vector3 pos = endMenu.over.gameObject.transform.position;
			pos.x = endMenu.cam.transform.position.x;
			pos.y = endMenu.cam.transform.position.y;
			endMenu.over.transform.position = pos;
			
			endMenu.over.GetComponent<ParticleSystem>().Play();
			
			playerControl.stopControls = true;
		}

		yield return new WaitForSeconds (1.5f);
		// Elapsed time is truncated, so a dif of 37.8 is reported as 37.
		playerControl.levelVictory ((int)timerf.dif);

		endMenu.triggerMenu = true;
	}


	/// <summary>
	/// hurtVector is not normalised, so the knockback grows with the distance between the two
	/// centres.
	/// </summary>
	void TakeDamage (Transform enemy)
	{
		// Create a vector that's from the enemy to the player.
		Vector3 hurtVector = transform.position - enemy.position;

		// Stop any velocity the player currently has.
		rigidbody2D.velocity = Vector2.zero;
		rigidbody2D.angularVelocity=0;

		// Add a force to the player in the direction of the vector and multiply by the hurtForce.
		rigidbody2D.AddForce(hurtVector * hurtForce);


		
		// Reduce the player's health by the damage amount.
		health -= damageAmount;
		
		// Make sure health doesn't drop below zero.
		if (health < 0)
			health = 0;
		
		// Update what the health bar looks like.
		UpdateHealthBar();


		// The integer Random.Range excludes its upper bound, so the index is 0 to Length-1. An
		// empty ouchClips throws here.
		int ouchIndex = Random.Range(0, ouchClips.Length);
		audio.clip=ouchClips[ouchIndex];
		// A new sound never starts while one is still playing.
		if (!soundOff&&!audio.isPlaying) {
			audio.Play();
		}
	}

	/// <summary>
	/// Horizontal-only knockback at four times hurtForce and twice the damage. Jumping is also
	/// cancelled.
	/// </summary>
	public void distanceDamage (Transform enemy)
	{
		// Create a horizontal vector that's from the enemy to the player.
		Vector3 hurtVector = transform.position - enemy.position;
		hurtVector.y=0;
		// Stop any velocity the player currently has.
		rigidbody2D.velocity = Vector2.zero;
		rigidbody2D.angularVelocity=0;


		playerControl.jump=false;
		playerControl.canJump=false;
		playerControl.timer=0;
		
		// Add a force to the player in the direction of the vector and multiply by the hurtForce.
		rigidbody2D.AddForce(hurtVector * hurtForce*4);

		// Reduce the player's health by twice the damage amount.
		health -= damageAmount*2;
		
		// Make sure health doesn't drop below zero.
		if (health < 0)
			health = 0;
		
		// Update what the health bar looks like.
		UpdateHealthBar();
		int ouchIndex = Random.Range(0, ouchClips.Length);
		audio.clip=ouchClips[ouchIndex];
		if (!soundOff&&!audio.isPlaying) {
			audio.Play();
		}
	}

	/// <summary>
	/// Same as distanceDamage but costs three times damageAmount, e.g. 2 gives 6.
	/// </summary>
	public void stickDamage (Transform enemy)
	{
		// Create a horizontal vector that's from the enemy to the player.
		Vector3 hurtVector = transform.position - enemy.position;
		hurtVector.y=0;
		// Stop any velocity the player currently has.
		rigidbody2D.velocity = Vector2.zero;
		rigidbody2D.angularVelocity=0;


		playerControl.jump=false;
		playerControl.canJump=false;
		playerControl.timer=0;
		
		// Add a force to the player in the direction of the vector and multiply by the hurtForce.
		rigidbody2D.AddForce(hurtVector * hurtForce*4);
		
		// Reduce the player's health by three times the damage amount.
		health -= damageAmount*3;
		
		// Make sure health doesn't drop below zero.
		if (health < 0)
			health = 0;
		
		// Update what the health bar looks like.
		UpdateHealthBar();
		int ouchIndex = Random.Range(0, ouchClips.Length);
		audio.clip=ouchClips[ouchIndex];
		if (!soundOff&&!audio.isPlaying) {
			audio.Play();
		}
	}


	/// <summary>
	/// 0.005 maps 200 health to a full bar. At health 100 the colour is halfway from green to red
	/// and the width is half the initial scale. At 0 it is red with zero width.
	/// </summary>
	public void UpdateHealthBar ()
	{
		healthBar.material.color = Color.Lerp (Color.green, Color.red, 1 - health * 0.005f);
		healthBar.transform.localScale = new Vector3 (healthScale.x * health*0.005f, 1, 1);
	}
}
