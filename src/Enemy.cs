/*
 * Drives one enemy each physics step: it walks along the direction its x scale faces, turns toward
 * the player when they share a height, turns back at obstacles and runs type-specific attacks. The
 * security type shoots on a timer with a delayed damage window, and the secretary cycles through
 * stop, scream and walk phases. All these branches share `timer`, `stop` and `hurtStop`. Hurt
 * lowers HP, and FixedUpdate calls Death once HP reaches zero, which awards score and
 * achievements. Each enemy also takes a spawn number from the InGameMenu counter and removes
 * itself once 75 newer enemies exist.
 */
using UnityEngine;
using System.Collections;
using AssemblyCSharp;

public class Enemy : MonoBehaviour
{
    /// <summary>
    /// The security branch overwrites this every step, with 3 near the player's height and 2
    /// otherwise.
    /// </summary>
    public float moveSpeed = 2f;
    /// <summary>
    /// Hurt lowers this by one; FixedUpdate shows damagedEnemy at exactly 1 and calls Death at 0 or
    /// below.
    /// </summary>
    public int HP = 2;
    public Sprite deadEnemy;
    public Sprite damagedEnemy;
    public AudioClip[] deathClips;

    private PlayerControl playerControl;
	/// <summary>
	/// Picks the behaviour branch in FixedUpdate and is also the achievement counter raised on
	/// death.
	/// </summary>
	public int enemyType = Achive.TYPE_KILL_WORKER;
	
	public bool rotated;
	public bool rotatedInited = false;
	
    private SpriteRenderer ren;
    private Transform frontCheck;
    public bool dead = false;
    private Score score;
    private Transform playerPos;
    public float deathSpinMin = -100f;
    public float deathSpinMax = 100f;

    /// <summary>
    /// The y scale stored by the last Flip; the boss flips again whenever its current y scale
    /// differs from it.
    /// </summary>
    float lastFlipY;

    private Animator anim;	
	
	/// <summary>
	/// While the secretary is stopped to scream, walking is suppressed; hurtStop does the same for
	/// 0.1 s after each hit.
	/// </summary>
	private bool stop = false;
	private bool hurtStop = false;	
	
    /// <summary>
    /// Shared by the security branch (shot cadence) and the secretary branch (phase timing).
    /// </summary>
    float timer = 0.0f;	
	
	public AudioClip screamAudio;
	float fireRate = 1.5f;	
	
	/// <summary>
	/// Seconds between scream starts, the pause before the scream, and the wait after it before
	/// walking again.
	/// </summary>
	float screamRate = 5f;
	float screamStopWait = 0.5f;
	float screamWait = 1f;
	
	private bool scream = false;
	/// <summary>
	/// Set on each security shot and cleared once timer passes 0.7, so a shot only hurts inside
	/// that window.
	/// </summary>
	private bool damagePlayer = false;
	
	public GameObject explosion;

    InGameMenu holder;
    int enemyId;

    PlayerHealth playerHealth;

    private ParticleSystem bloodFX;

    public float volumeScream = 1f;
    public float volumeDeath = 1f;

    private bool soundOff = false;

    /// <summary>
    /// Spawn time, used in Death to give playPlus the time this enemy stayed alive.
    /// </summary>
    private float awakeTime;

    void Awake ()
    {
        // A viking gets 4 HP instead of the inspector value, so the HP == 1 damaged sprite shows
        // after three hits rather than one.
        if (enemyType == Achive.TYPE_KILL_VIKING)
        {
            HP = 4;
        }

        awakeTime = Time.time;

        if (PlayerPrefs.GetInt("soundOff") == 1)
        {
            soundOff = true;
        }
        else
        {
            soundOff = false;
        }

        // Child objects named Blood, Body and frontCheck, plus a scene object named Score, must
        // exist for these lookups.
        bloodFX = transform.Find("Blood").GetComponent<ParticleSystem>();

		ren = transform.Find("Body").GetComponent<SpriteRenderer>();
        frontCheck = transform.Find("frontCheck").transform;
		score = GameObject.Find("Score").GetComponent<Score>();
		
		// The player references are resolved lazily in FixedUpdate, because the player may not
		// exist yet at spawn.
		playerControl = null;
		playerPos = null;
		playerHealth = null;

        anim = gameObject.GetComponent<Animator>();

        holder = GameObject.FindWithTag("MainCamera").GetComponent<InGameMenu>();
        holder.spawnedEnemies++;
        // The id is the counter after the increment, so the third enemy spawned gets 3.
        enemyId = holder.spawnedEnemies;

        // The roll is uniform over 0 to 5, so about half the enemies schedule one turn check 2 s
        // after spawning.
        float rnd = Random.Range(0f, 5f);
        if (rnd <= 2.5f)
        {
            StartCoroutine(randomlyFlip(2f));
        }

        if (GameObject.FindGameObjectWithTag("Player") != null)
        {
            playerControl = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerControl>();
        }
    }

    /// <summary>
    /// After the wait it flips once if the player is more than 0.75 units above or below, sending
    /// the enemy the other way when it is not on the player's level.
    /// </summary>
    IEnumerator randomlyFlip(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        if (playerPos == null && GameObject.FindGameObjectWithTag("Player"))
        {
            playerPos = GameObject.FindGameObjectWithTag("Player").transform;
        }

        if (playerPos != null)
        {
            float dif = Mathf.Abs(playerPos.position.y - transform.position.y);
            if (dif > 0.75f)
            {
                Flip();
            }
        }
    }

    /// <summary>
    /// When player controls are stopped this returns before anything runs, including the cleanup at
    /// the end, and the enemy's velocity is left unchanged.
    /// </summary>
    void FixedUpdate ()
    {
        if (playerControl != null && playerControl.stopControls) { 
            return; 
        }

        // This runs once: with the flag set, no object named Lift and rotated false, the enemy
        // gets an upward push of 600, and then the flag is cleared.
        if (rotatedInited == true) {
			if (GameObject.Find("Lift") == null && rotated == false) {
				rigidbody2D.AddForce(new Vector2(0f, 600f));
			}
			rotatedInited = false;
		}
        if (playerPos == null && GameObject.FindGameObjectWithTag("Player"))
        {
            playerPos = GameObject.FindGameObjectWithTag("Player").transform;
        }
        if (playerHealth == null && GameObject.FindGameObjectWithTag("Player"))
        {
            playerHealth = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerHealth>();
        }
        // All behaviour needs both player references; without a player nothing in this block runs,
        // so an enemy at 0 HP does not die until a player exists.
        if (playerPos != null && playerHealth!= null) {

            if (enemyType == Achive.TYPE_KILL_VIKING || enemyType == Achive.TYPE_KILL_FIRED)
            {
                Vector3 localScale = transform.localScale;
                float playerUpDownDiff = Mathf.Abs(playerPos.position.y - transform.position.y);

                // An x scale of 1 walks toward negative x (see the velocity below), so with the
                // enemy at x 0, the player at x 3 and a height gap of 0.2 it turns. Only exact
                // scales of 1 and -1 are handled.
                if (localScale.x == 1 && (playerPos.position.x > transform.position.x && playerUpDownDiff < 0.75f))
                {
                    Flip();
                }
                else if (localScale.x == -1 && (playerPos.position.x < transform.position.x && playerUpDownDiff < 0.75f))
                {
                    Flip();
                }
            }
            else if (enemyType == Achive.TYPE_KILL_BOSS)
            {
                Vector3 localScale = transform.localScale;
                float playerUpDownDiff = Mathf.Abs(playerPos.position.y - transform.position.y);

                // Besides the 0.5 height check, the boss also turns toward the player whenever its
                // y scale no longer matches the one recorded at its last flip.
                if (localScale.x == 1 && (playerPos.position.x > transform.position.x && ( localScale.y != lastFlipY || playerUpDownDiff < 0.5f )) )
				{
					Flip ();
				} else if (localScale.x == -1 && (playerPos.position.x < transform.position.x && ( localScale.y != lastFlipY || playerUpDownDiff < 0.5f )) )
				{
					Flip ();
				}
			}
			else if (enemyType == Achive.TYPE_KILL_SECURITY)
            {
				Vector3 localScale = transform.localScale;
				float playerUpDownDiff = Mathf.Abs(playerPos.position.y - transform.position.y);
				float playerLeftRightDiff = Mathf.Abs(playerPos.position.x - transform.position.x);				

     			timer += Time.deltaTime;
     
                // Within 0.56 units of the player's height it fires every fireRate seconds, faces
                // the player and speeds up.
                if (playerUpDownDiff < 0.56f)
                {
					if (timer > fireRate)
					{
						timer = 0.0f;
						anim.SetTrigger("SecurityShoot");

						//	so player will be damaged in target
						damagePlayer = true;
					}

					if (localScale.x == 1 && playerPos.position.x > transform.position.x)
					{
						Flip ();
					} else if (localScale.x == -1 && playerPos.position.x < transform.position.x)
					{
						Flip ();
					}

					moveSpeed = 3f;
				} else {
					moveSpeed = 2f;

				}

				// Damage lands once the timer passes 0.7 s after the shot, with the player inside
				// a 2 by 2 unit box and this enemy alive; stickDamage may be called every step until
				// the window closes.
				if (playerUpDownDiff < 2f && playerLeftRightDiff < 2f && timer > 0.7f && damagePlayer == true && !dead)
				{
					playerHealth.stickDamage (transform);
				}
				
				// This closes the window, so each shot gives at most one stretch of damage.
				if (timer > 0.7f)
				{
					damagePlayer = false;
				}

			} else if (enemyType == Achive.TYPE_KILL_SECRETARY) {
				// The phases follow the timer, which is reset at each change: with the player
				// within 0.3 vertically and 5 horizontally after 5 s she stops, 0.5 s later she
				// screams, and 1 s later she walks again.
				Vector3 localScale = transform.localScale;
				float playerUpDownDiff = Mathf.Abs (playerPos.position.y - transform.position.y);
				float playerLeftRightDiff = Mathf.Abs (playerPos.position.x - transform.position.x);
				
				timer += Time.deltaTime;
				
				if (playerUpDownDiff < 0.3f &&  playerLeftRightDiff < 5f && stop == false && timer > screamRate) {
					//	SECRETARY STARTS SCREAMING
					timer = 0.0f;
					anim.SetTrigger ("SecretaryIdle");
					stop = true;
				}

				if (stop == true) {
					if (scream == false) {
						if (timer > screamStopWait) {
							//	SECRETARY SCREAMS AND KILLS
							timer = 0.0f;
							anim.SetTrigger ("SecretaryScream");

							// The clip is set even when muted; it only starts if it is not already
							// playing.
							audio.clip = screamAudio;
                            if (!soundOff && !audio.isPlaying)
                            {
                                audio.Play();
                            }
                            scream = true;

						
							Instantiate (explosion, transform.position, Quaternion.identity);
							// The scream hits the player anywhere within 5 units on both axes,
							// much wider than the 0.3 unit trigger range, unless she is dead.
							if (playerUpDownDiff < 5f && playerLeftRightDiff < 5f && !dead) {
								playerHealth.distanceDamage (transform);
							}
						}
					} else {
						if (timer > screamWait) {
							//	SECRETARY STANDS UP AND WALKS
							timer = 0.0f;
							anim.SetTrigger ("SecretaryWalk");
							scream = false;
							stop = false;
						}			
					}
				}

				if (playerUpDownDiff < 0.3f) {
					//	flip to player
					if (localScale.x == 1 && playerPos.position.x > transform.position.x) {
						Flip ();
					} else if (localScale.x == -1 && playerPos.position.x < transform.position.x) {
						Flip ();
					}
					
				}
				
			} else {
				// Every other type only turns toward the player when within 0.56 units of their
				// height.
				Vector3 localScale = transform.localScale;
				float playerUpDownDiff = Mathf.Abs(playerPos.position.y - transform.position.y);
				
				if (playerUpDownDiff < 0.56f)
				{
					if (localScale.x == 1 && playerPos.position.x > transform.position.x)
					{
						Flip ();
					} else if (localScale.x == -1 && playerPos.position.x < transform.position.x)
					{
						Flip ();
					}
				}
			}
			
			// The mask 1 limits the check to layer 0. The break keeps two obstacle hits from
			// flipping twice and cancelling out.
			Collider2D[] frontHits = Physics2D.OverlapPointAll(frontCheck.position, 1);
			foreach (Collider2D c in frontHits)
			{
				if (c.tag == "Obstacle")
				{
					Flip ();
					break;
				}
			}
			
			if (hurtStop == false && stop == false) {
				// Vertical velocity is kept so gravity and jumps still apply; the minus sign makes
				// scale 1 move left.
				rigidbody2D.velocity = new Vector2 (transform.localScale.x * moveSpeed*-1, rigidbody2D.velocity.y);
			}
			
			if (HP == 1 && damagedEnemy != null)
            {
                ren.sprite = damagedEnemy;
            }

            // The dead flag makes Death run only once, even though HP stays at 0 or below.
            if (HP <= 0 && !dead)
            {
                Death();
            }
		}

        //  destroy memory
        if (enemyId < holder.spawnedEnemies - 75) {
            // An enemy is removed once 75 newer ones have spawned: id 10 goes when the counter
            // reaches 86, since 10 < 86 - 75.
            Destroy(gameObject);
        }

    }

    /// <summary>
    /// Each hit also zeroes vertical velocity. Overlapping hits each start a coroutine, and the
    /// first one to finish clears hurtStop.
    /// </summary>
    public void Hurt()
    {
        HP--;
        hurtStop = true;
        rigidbody2D.velocity = Vector3.zero;

        StartCoroutine(hurtCanMove(0.1f));

		bloodFX.Play();
    }

    IEnumerator hurtCanMove(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        hurtStop = false;
    }

    /// <summary>
    /// Only the Body renderer is shown again, with the dead sprite. Score comes from playPlus using
    /// time alive and position, and the enemy's own type counter goes up along with the points and
    /// total-kill counters. Turning colliders into triggers stops physical contact while it spins
    /// for 1.5 s before removal.
    /// </summary>
    void Death()
    {
        if (playerControl == null)
        {
            playerControl = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerControl>();
        }

        //  hide all enemy sprites except dead enemy sprite
        SpriteRenderer[] spriteRenderers = GetComponentsInChildren<SpriteRenderer>();

        foreach (SpriteRenderer sr in spriteRenderers)
        {
            sr.enabled = false;
        }
        ren.enabled = true;
		ren.sprite = deadEnemy;
		
        float deathTime = Time.time - awakeTime;
        int plusPoints = playerControl.playPlus(deathTime, transform.position);
        score.score += plusPoints;

        playerControl.achivs.incCurrentVal(Achive.TYPE_GET_POINTS, 1);
        playerControl.achivs.incCurrentVal(enemyType, 1);
        playerControl.achivs.incCurrentVal(Achive.TYPE_KILL_TOTAL, 1);

        dead = true;

        rigidbody2D.fixedAngle = false;
        rigidbody2D.AddTorque(Random.Range(deathSpinMin, deathSpinMax));
        Collider2D[] cols = GetComponents<Collider2D>();

        foreach (Collider2D c in cols)
        {
            c.isTrigger = true;
        }

		Destroy (gameObject, 1.5f);

        // The integer overload excludes the upper bound, so the index runs from 0 to Length - 1.
        int i = Random.Range(0, deathClips.Length);

        audio.clip = deathClips[i];
        if (!soundOff && !audio.isPlaying)
        {
            audio.Play();
        }
    }

    /// <summary>
    /// Only the x scale is negated; lastFlipY records the y scale for the boss check.
    /// </summary>
    public void Flip()
    {
        Vector3 theScale = transform.localScale;
        theScale.x *= -1;
        lastFlipY = theScale.y;
        transform.localScale = theScale;
    }

}
