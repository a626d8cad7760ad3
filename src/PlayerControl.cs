using UnityEngine;
using System.Collections;
using AssemblyCSharp;

/// <summary>
/// Player movement, jumping, taunts, bonus effects and level result saving.
/// </summary>
public class PlayerControl : MonoBehaviour 
{
	[HideInInspector]
	public bool facingRight = true;			
	public bool canJump=true;					
	public float moveForce = 365f;			
	public float maxSpeed = 5f;				
	public float jumpForce = 1000f;			
	public float tauntProbability = 50f;	
	public float tauntDelay = 1f;			

	public float timeLimit = 0f;
	public int levelKillLimit=0;

	public bool survivalMode=true;

	[HideInInspector]
	public bool jump = false;

	public float volumeJump=1f;	
	public AudioClip[] jumpClips;			
	public AudioClip[] taunts;				
	public string scoreTable=string.Empty;

	public AssemblyCSharp.Levels levels;
	Score score;
	bool soundOff;
	int tauntIndex;					
	Transform groundCheck;			
	bool grounded = false;			
	Animator anim;					
	Animator animLegs;
	public Achivs achivs;
	int minutesInGame=0;
	float initTime;

	public float timer=0f;
	public bool testWalk=false;
	public bool testJump=false;
	public int testFire = 0;
	
	public int coreId=0;
	public bool stopControls=false;
	
	GameObject plus1,plus2,plus3,plus4,plus5,plus6,plus7,plus8,plus9,plus10;
	
	/// <summary>
	/// Shorter remaining lifetime gives a larger bonus: at least 27 gives +1, below 4 gives +10,
	/// for example 12 gives +6. A negative lifetime plays nothing and returns 1.
	/// </summary>
	public int playPlus(float lifeTime,Vector3 pos){
		if(lifeTime>=27){
			plus1.transform.position=pos;
			plus1.GetComponent<ParticleSystem>().Play();			
			return 1;
		} else if(lifeTime>=24){
			plus2.transform.position=pos;
			plus2.GetComponent<ParticleSystem>().Play();
			return 2;
		} else if(lifeTime>=21){
			plus3.transform.position=pos;
			plus3.GetComponent<ParticleSystem>().Play();
			return 3;
		}  else if(lifeTime>=18){
			plus4.transform.position=pos;
			plus4.GetComponent<ParticleSystem>().Play();
		    return 4;
		}  else if(lifeTime>=15){
			plus5.transform.position=pos;
			plus5.GetComponent<ParticleSystem>().Play();
			return 5;
		}  else if(lifeTime>=11){
			plus6.transform.position=pos;
			plus6.GetComponent<ParticleSystem>().Play();
			return 6;
		}  else if(lifeTime>=8){
			plus7.transform.position=pos;
			plus7.GetComponent<ParticleSystem>().Play();
			return 7;
		}  else if(lifeTime>=6){
			plus8.transform.position=pos;
			plus8.GetComponent<ParticleSystem>().Play();
			return 8;
		}  else if(lifeTime>=4){
			plus9.transform.position=pos;
			plus9.GetComponent<ParticleSystem>().Play();
			return 9;
		}  else if(lifeTime>=0){
			plus10.transform.position=pos;
			plus10.GetComponent<ParticleSystem>().Play();
			return 10;
		}
		return 1;
	}
	
	public void getLevels(){
		levels=new Levels();
		// Index 0 of levels.list is never matched.
		for (int i = 1; i < levels.list.Length; i++) {
			Level l = levels.list [i];
			
			if (l.coreId==coreId) {
				timeLimit = l.timeLimit;
				bestScore = levels.list [i].maxKilled;
				scoreTable = l.scoreTable;
				
			}
		}
		// Scene 1 always gets a 59-minute limit, overriding the level data.
		if (Application.loadedLevel == 1) { // if first level
			timeLimit=59*60;	
		}
	}
	
	// Establish the references.
	void Start ()
	{	
		sct = GameObject.Find("Mobile Dual Stick Control Rig").GetComponent<SelectControlType>();
		coreId = PlayerPrefs.GetInt ("coreId");
		plus1=GameObject.Find("+1");
		plus2=GameObject.Find("+2");
		plus3=GameObject.Find("+3");
		plus4=GameObject.Find("+4");
		plus5=GameObject.Find("+5");
		plus6=GameObject.Find("+6");
		plus7=GameObject.Find("+7");
		plus8=GameObject.Find("+8");
		plus9=GameObject.Find("+9");
		plus10=GameObject.Find("+10");
		
		Debug.Log ("soundOff " + PlayerPrefs.GetInt ("soundOff"));
		if (PlayerPrefs.GetInt ("soundOff") == 1) {
				soundOff = true;
		} else {
				soundOff = false;
		}
		score=GameObject.Find("Score").GetComponent<Score>();

		int survival = PlayerPrefs.GetInt ("survival");
		if (survival == 1) {
				survivalMode = true;
		} else {
				survivalMode = true;
		}
		getLevels();
	
		Application.targetFrameRate = 60; 	
				
		// Setting up references.
		groundCheck = transform.Find("groundCheck");
		anim = GetComponent<Animator>();
		animLegs = GameObject.Find ("legs").GetComponent<Animator> ();
		achivs = new Achivs (true);
		initTime = Time.time;
	
	}
	
	public void levelVictory (int time)
	{
		

		int currentLevel=Application.loadedLevel;
		
		if (currentLevel-1>0){
			// Scene n stores its best score under "lv"+(n-1), kept only when the new score is at
			// least as high.
			if(PlayerPrefs.GetInt("lv"+(currentLevel-1))<=score.score){ 
				PlayerPrefs.SetInt("lv"+(currentLevel-1),score.score);
			}
		}
		// The next level unlocks when the stored score reaches levels.scoreToOpenNext for this
		// scene; once set, the flag is never cleared here.
		if (PlayerPrefs.GetInt ("lv" + (currentLevel - 1)) >= levels.scoreToOpenNext [currentLevel - 1]) {
			canGoToNextLevel=true;
		}
		Debug.Log("coreId "+coreId);
		for (int i = 1; i < levels.list.Length; i++) {
			Level l =  levels.list [i]; 
			
			if (l.coreId==coreId) {
				Debug.Log("end "+l.coreId+" "+score.score);
				if(score.score>l.maxKilled){
					Debug.Log("end real "+score.score);
					levels.list [i].maxKilled = score.score;
					levels.list [i].bestTime = time;
				} 
				if(canGoToNextLevel && levels.list [i].stars + levels.list[i].id <= levels.list[i].toId  ){
				    // For example, scene 3 with id 2 gives 3 - 2 + 1 = 2 stars.
				    levels.list [i].stars = currentLevel - levels.list[i].id+1;
				}
				levels.saveState();
			}
		}



	}
	public bool canGoToNextLevel=false;

	public int bestScore;
	SelectControlType sct;
	void Update ()
	{
		if(stopControls){
			return;
		}
		// The player is grounded if a linecast to the groundcheck position hits anything on the ground layer.
		grounded = Physics2D.Linecast(transform.position, groundCheck.position, 1 << LayerMask.NameToLayer("Ground"));
		if (grounded) {
				timer+=Time.deltaTime;
				
				// Another jump is allowed only after 0.25 s of total grounded time since the last
				// jump.
				if(timer>0.25f){
					canJump=true;
				}
		}

		if (canJump) {
				
				float v = CrossPlatformInput.GetAxis ("Vertical");
				
				// Jumping needs vertical input above 0.75 while grounded; FixedUpdate consumes the
				// request.
				if (v > 0.75f && grounded) {
						jump = true;	
						canJump=false;	
						testJump=true;
						timer=0f;
				}
		}
	}

	void FixedUpdate ()
	{
		if (stopControls) {
			return;
		}
		// Cache the horizontal input.
		float h = CrossPlatformInput.GetAxis ("Horizontal");
		float hMouse = 0f;
	
		// With button controls, the keyboard horizontal axis is used when the mouse axis reads
		// exactly zero.
		if (sct.controlWithButtons) {
						hMouse = CrossPlatformInput.GetAxis ("Mouse X");
						if (hMouse == 0) {
								hMouse = Input.GetAxis ("Horizontal");
						}
			
				} else {
						hMouse = CrossPlatformInput.GetAxis ("Mouse X");
		}

		// The Speed animator parameter is set to the absolute value of the horizontal input.
		anim.SetFloat ("Speed", Mathf.Abs (h));
		animLegs.SetFloat ("Speed", Mathf.Abs (h));
		if (h > 0.01f || h < -0.01f) {
				testWalk = true;
		}
		
		// Speed is h × moveForce limited to maxSpeed, for example 5 at full input; vertical
		// velocity is kept.
		rigidbody2D.velocity = new Vector2(Mathf.Clamp(h * moveForce, -maxSpeed, maxSpeed), rigidbody2D.velocity.y);
		// If the input is moving the player right and the player is facing left...
		if (((hMouse > 0.001f) || (hMouse >= -0.01f && hMouse <= 0.01f && h > 0.01f)) && !facingRight) {
				// ... flip the player.
				Flip ();
		}else 
			// Otherwise if the input is moving the player left and the player is facing right...
			if ((hMouse < -0.001f) || (hMouse >= -0.01f && hMouse <= 0.01f && h < -0.01f)) {
				// ... flip the player.
				if (facingRight)
						Flip ();
		}
		
		// If the player should jump...
		if (jump) {
				// Add a vertical force to the player.
				anim.SetTrigger ("Jump");
				animLegs.SetTrigger ("Jump");
				int i = Random.Range (0, jumpClips.Length);
				audio.clip = jumpClips [i];
				// The jump clip is replaced even when it is not played.
				if (!soundOff && !audio.isPlaying) {
						audio.Play ();
				}
				rigidbody2D.AddForce (new Vector2 (0f, jumpForce));
				
				// Make sure the player can't jump again until the jump conditions from Update are satisfied.
				jump = false;
		}

		float durationTime = Time.time - initTime;
		// Rounded minutes, so the first increment comes at about 30 s; the achievement gets only
		// the change since the last count.
		int min = (int)Mathf.Round (durationTime / 60);
		if (min != minutesInGame && achivs!=null) {
				achivs.incCurrentVal(Achive.TYPE_LIVE_TIME, min - minutesInGame);
				minutesInGame = min;
				
		}


	}

	// This function flips the player's scale to look as if he is facing in a different direction.
	void Flip ()
	{
		// Switch the way the player is labelled as facing.
		facingRight = !facingRight;
		// Multiply the player's x local scale by -1.
		Vector3 theScale = transform.localScale;
		theScale.x *= -1;
		transform.localScale = theScale;
	}
	int TauntRandom()
	{
		int index=Random.Range(0,taunts.Length);
		// Retries until the index differs from the last taunt, unless there is only one clip.
		if(index==tauntIndex && taunts.Length>1){
			return TauntRandom();
		} 
		return index;
	}
	public IEnumerator Taunt()
	{
		float tauntChance = Random.Range(0f, 100f);
		// Plays only when the roll exceeds tauntProbability, so 50 means about half the calls.
		if(tauntChance > tauntProbability)
		{

			yield return new WaitForSeconds(tauntDelay);

			if (!soundOff  && !audio.isPlaying) {
					tauntIndex= TauntRandom(); 

					audio.clip = taunts [tauntIndex];
					audio.Play ();
			}
		}
	}
}
