/*
 * Runs the game's main menu scene: it scales a GUI skin to the screen, starts the music, store and
 * Google Play sign-in, and draws the achievements, map-select and exit panels with immediate-mode
 * GUI. Update picks which panel is active from currentMenu, shows or hides the "Menu" object's
 * buttons, and turns single-finger swipes into inertial scrolling of scrollPosition. OnGUI lays
 * out and draws that panel, then draws the full-screen fade. A map pick calls loadLevel, which
 * starts a fade-out; once the fade is opaque, OnGUI starts the async scene load and shows its
 * progress. Start must run before OnGUI, because it sets rel and the skin sizes that all panel
 * geometry uses.
 */
using UnityEngine;
using System;
using System.Linq;
using AssemblyCSharp;
using Soomla;
using Soomla.ShopAssets;
using GooglePlayGames;

[RequireComponent(typeof(AudioSource))]
public class MainMenu : MonoBehaviour {

	/// <summary>
	/// Null until the fade-out finishes and Application.LoadLevelAsync is called; once set, Update
	/// hides the menu and OnGUI draws only the loading percentage.
	/// </summary>
	AsyncOperation loader;
	public Texture2D fadeTexture;
	/// <summary>
	/// Fade-out flag; while it is set, OnGUI keeps raising alpha and starts the scene load when
	/// alpha reaches 1.
	/// </summary>
	bool makeFade;
	bool makeFadeIn;
	public float fadeSpeed = 2;
	/// <summary>
	/// Shared by both fades: the overlay's current opacity, kept in 0..1 by Mathf.Clamp01.
	/// </summary>
	float alpha = 1;
	/// <summary>
	/// +1 makes the overlay darker each frame (fade-out), -1 makes it lighter (fade-in).
	/// </summary>
	int fadeDir = -1;

	private int loadLevelId;
	/// <summary>
	/// Guards the scene load so that LoadLevelAsync runs only once, even though alpha stays at 1 on
	/// later frames.
	/// </summary>
	private bool loading;
	
	public float panelLoadingWidth = 200;
	public float panelLoadingHeight = 70;

	/// <summary>
	/// Indexes into customSkin.customStyles; Start rescales the styles at these slots, so the skin
	/// asset must have at least 25 custom styles.
	/// </summary>
	public static int LABEL_STYLE_TITLE = 0;
	public static int LABEL_STYLE_DESCRIPTION = 1;
	public static int LABEL_STYLE_READY_TITLE = 2;
	public static int LABEL_STYLE_READY_DESCRIPTION = 3;
	public static int LABEL_STYLE_COMPLETED = 24;
	public static int BOX_STYLE_IN = 6;
	public static int BOX_STAR_COOPER = 7;
	public static int BOX_TITLE = 8;
	public static int LABEL_STYLE_TITLE_BOX = 9;
	public static int BOX_ACHIVE = 10;
	public static int LABEL_STYLE_SHOP = 11;
	public static int LABEL_STYLE_SHOP_BOLD = 12;
	public static int LABEL_STYLE_TEX = 13;
	public static int LABEL_STYLE_TEX_TEXT = 14;
	public static int BOX_LEVEL_IMG = 15;
	public static int BOX_SIMPLE_BOTTOM = 16;
	public static int BOX_TUTORIAL = 17;
	public static int SOCIAL_FACEBOOK = 18;
	public static int SOCIAL_TWITTER = 19;
	public static int SOCIAL_VK = 20;
	public static int LABEL_RATING = 21;
	public static int BOX_STYLE_IN_NEW = 22;
	public static int LABEL_STYLE_READY_TITLE_ACH = 23;

	public ChartboostExample cb;

	//draw points
	public int DRAW_MENU = 1;
	/// <summary>
	/// Values for currentMenu. Update treats any value that matches none of them, such as the 0 set
	/// by drawExit, as the main menu.
	/// </summary>
	public int DRAW_ACHIEVEMENTS = 2;
	public int DRAW_LEVELS = 4;
	public int DRAW_EDUCATION = 5;
	public int DRAW_EXIT = 6;
	
	//controls which menu is currently displayed
	public int currentMenu;

	//padding from top of the screen
	private float panelTopPadding = 0;

	public float panelAchievementsPadding;
	public float panelAchievementsBottomPadding;

	/// <summary>
	/// Screen width the layout was sized for; rel = Screen.width / refWidth, so at 1600 px wide rel
	/// is 2.
	/// </summary>
	public float refWidth = 800;

	/// <summary>
	/// Lower clamp for rel; a 320 px screen gives 0.4, which becomes 0.5. The upper clamp is
	/// maxMultiply (2).
	/// </summary>
	public float minMultiply = 0.5f;

	float maxMultiply = 2f;

	private float panelWidth = 350;
	private float panelHeight = 200;

	float bestScoreHeight = 35;

	//middle of the screen
	float middleW;
	float middleH;

	//main menu panel position
	private float panelLeft;
	private float panelTop;

	//achievements panel position
	private float panelAleft;
	private float panelAtop;
	private float panelAwidth;
	private float panelAheight;
	
	//levels panel position
	private float panelAheightLevel;
	private float panelAtopLevel;
	private float boxImageHeight;

	public float panelTypeWidth;
	public float panelTypeHeight;

	//skins
	public GUISkin skin;
	public GUISkin customSkin;

	//scrolling
	public Vector2 scrollPosition;
	public float scrollVelocity;
	/// <summary>
	/// Time the last swipe ended; the inertial scroll measures its decay from this moment.
	/// </summary>
	private float timeTouchPhaseEnded;
	private float inertiaDuration = 1; //amount of time in seconds the inertial scroll will last
	public float startScrollY;
	public float currentScrollPosition;
	float endScrollY;
	float startTime;
	private float deltaTime;
	/// <summary>
	/// Set when a horizontal drag on the map list passes 15*rel px, so drawLevels can ignore the
	/// button click that the finger's release produces.
	/// </summary>
	public bool scrolled;
	
	//musical paused
	private bool musicOff = false;

	public Texture starCooper;
	public Texture starSilver;
	public Texture starGold;
	public Texture boxTitle;
	public Texture boxClose;
	public Texture textMedic;
	public Texture textSpeed;
	public Texture textBomb;
	
	public Texture[] levelTextures;

	/// <summary>
	/// True when the non-consumable "pro_version" item is owned; adsRemoveState uses it to hide the
	/// ad objects.
	/// </summary>
	bool ammunition1exists = false;
	
	//////Stuff
	public AudioClip introClip;
	public AudioClip loopClip;

	Achivs achivs;

	Levels levels;

	//menu object
	GameObject menu;
	GUIText textPlay;
	GUIText textEducation;
	GUIText textAchive;
	GUIText textShop;

	public int currentLevelId;
	Level currentLevel;
	
	//levels' types
	public Texture typeNormal;
	public Texture typeNormalLock;
	public Texture typeSurvival;
	public Texture typeSurvivalLock;

	/// <summary>
	/// When true, Update hides the menu buttons and skips all input, and OnGUI draws no panel.
	/// </summary>
	public bool disableMainMenu = false;
	
	public bool menuVisible = true;

	public GameObject removeAds;

	public GameObject ads;
	
	public GameObject adsBack;
	
	/// <summary>
	/// Starts the fade to opaque from a transparent overlay; at fadeSpeed 2, alpha goes from 0 to 1
	/// in about 0.5 s before OnGUI starts the load.
	/// </summary>
	public void initFadeOut() {
		makeFade = true;
		makeFadeIn = false;
		alpha = 0;
		fadeDir = 1;
	}

	/// <summary>
	/// Starts the overlay fully opaque and makes it lighter each OnGUI call, so the scene appears
	/// from the fade texture.
	/// </summary>
	public void initFadeIn() {
		makeFadeIn = true;
		alpha = 1;
		fadeDir = -1;
	}
	

	/// <summary>
	/// true (item owned) deactivates all three ad objects and false reactivates them; none of the
	/// three references may be null.
	/// </summary>
	private void adsRemoveState(bool state) {
		
		if(state) {
			removeAds.SetActive(false);
			ads.SetActive(false);
			adsBack.SetActive(false);
		} else {
			removeAds.SetActive(true);
			ads.SetActive(true);
			adsBack.SetActive(true);
		}
	}
	
	/// <summary>
	/// Ignores which item was bought and rechecks "pro_version" in the store inventory, so any
	/// purchase event refreshes the ad state.
	/// </summary>
	public void onItemPurchased(PurchasableVirtualItem pvi){
		ammunition1exists = StoreInventory.NonConsumableItemExists("pro_version");
		adsRemoveState(ammunition1exists);
	}

	public void onUnexpectedErrorInStore(string message)
	{
	 
	}
 
	public void onStoreControllerInitialized(){
		
	}

	/// <summary>
	/// Music is off when the "musicOff" pref is 1. In that case the source is stopped and autoplay
	/// is cleared; otherwise it starts playing only if it is not already playing.
	/// </summary>
	public void toggleSound() {

		if (PlayerPrefs.GetInt("musicOff") == 1) {
			musicOff = true;
		} else {
			musicOff = false;
		}
		
		Debug.Log("music off " + musicOff );

		if (musicOff) {
			audio.playOnAwake = false;
			audio.Stop();
		} else {
			if (!audio.isPlaying){
				audio.Play();
			}
		}
	}

	// Use this for initialization
	void Start () {
	
		// Activates the Google Play Games platform as the Social backend, so the Social.localUser
		// calls below go through it.
		PlayGamesPlatform.DebugLogEnabled = true;
		PlayGamesPlatform.Activate();

		// Equal widths keep rel at its default of 1; otherwise it is the width ratio, clamped to
		// minMultiply..maxMultiply.
		if (Screen.width != refWidth) {
			this.rel = Screen.width/refWidth;
			Debug.Log("rel " + this.rel);

			if (this.rel < minMultiply) {
				this.rel = minMultiply;
			}

			if (this.rel > maxMultiply) {
				this.rel = maxMultiply;
			}
		}

		//achievement 
		//top and left padding for achievement panel
		this.panelAchievementsPadding = this.panelAchievementsPadding * this.rel;
		// The top padding is scaled from its Inspector value, but the bottom padding is always 20
		// px times rel.
		this.panelAchievementsBottomPadding = 20 * this.rel;

		//drawMode
		//main menu panel size
		this.panelWidth = this.panelWidth * this.rel;
		this.panelHeight = this.panelHeight * this.rel;
		

		// Each map card is 210*rel wide, and its image is 20 px smaller; at rel 1 the image is
		// 190x190.
		customSkin.customStyles[BOX_STYLE_IN_NEW].fixedWidth = (210 * this.rel);

		this.boxImageHeight = (210*this.rel) - 20;
		customSkin.customStyles[BOX_LEVEL_IMG].fixedWidth = this.boxImageHeight;
		customSkin.customStyles[BOX_LEVEL_IMG].fixedHeight = this.boxImageHeight;

		customSkin.customStyles[LABEL_RATING].fontSize = (int)(16 * this.rel);
		customSkin.customStyles[LABEL_STYLE_COMPLETED].fontSize = (int)(14 * this.rel);
		customSkin.customStyles[LABEL_STYLE_COMPLETED].fixedHeight = this.bestScoreHeight*this.rel;

		customSkin.customStyles[LABEL_RATING].fixedHeight = this.bestScoreHeight*this.rel;
		customSkin.customStyles[LABEL_STYLE_READY_DESCRIPTION].fontSize = (int)(15 * this.rel);
		customSkin.customStyles[LABEL_STYLE_READY_TITLE].fontSize = (int)(16 * this.rel);
		customSkin.customStyles[LABEL_STYLE_READY_TITLE].fixedHeight = 45*this.rel;
		customSkin.customStyles[LABEL_STYLE_READY_DESCRIPTION].fontSize = (int)(16 * this.rel);

		customSkin.button.fontSize = (int)(16 * this.rel);
		
		customSkin.customStyles[LABEL_STYLE_TITLE_BOX].fontSize = (int)(18 * this.rel);
		
		customSkin.customStyles[BOX_ACHIVE].padding.top = (int)(35 * this.rel);

		customSkin.customStyles[LABEL_STYLE_SHOP].fontSize = (int)(14 * this.rel);
		customSkin.customStyles[LABEL_STYLE_SHOP_BOLD].fontSize = (int)(16 * this.rel);
		
		customSkin.customStyles[SOCIAL_FACEBOOK].fixedWidth =  50 * this.rel;
		customSkin.customStyles[SOCIAL_FACEBOOK].fixedHeight =  50 * this.rel;

		customSkin.customStyles[SOCIAL_VK].fixedWidth =  50 * this.rel;
		customSkin.customStyles[SOCIAL_VK].fixedHeight =  50 * this.rel;
				
		customSkin.customStyles[SOCIAL_TWITTER].fixedWidth =  50 * this.rel;
		customSkin.customStyles[SOCIAL_TWITTER].fixedHeight =  50 * this.rel;

		customSkin.button.fontSize = (int)(16 * this.rel);
		customSkin.button.fixedWidth = 160 * this.rel;
		customSkin.button.fixedHeight = 37 * this.rel;		
		customSkin.button.margin.top = (int)(10 * this.rel);
		customSkin.button.margin.bottom = (int)(10 * this.rel);
		customSkin.button.margin.left = (int)(15 * this.rel);
		customSkin.button.margin.right = (int)(15 * this.rel);

		// toggleSound runs before the Update music check, so a stored "musicOff" of 1 stops the
		// track before Update can restart it.
		this.toggleSound();
		// Auto sign-in is attempted only when the player enabled it and is not already signed in.
		// A failed attempt clears the pref, so later launches stop retrying automatically.
		if (PlayerPrefs.GetInt("signin_on_login") == 1 && !Social.localUser.authenticated) {
			Social.localUser.Authenticate((success) => {
				if (!success) {
					PlayerPrefs.SetInt("signin_on_login", 0);
				}
			});
		}

		// These objects must exist in the scene with GUIText components; Find returns null
		// otherwise, and the localization lines below would fail.
		textPlay = GameObject.Find("btnPlayBt").guiText;
		textEducation = GameObject.Find("btnEducation").guiText;
		textAchive = GameObject.Find("btnAchive").guiText;

		//localization
		textPlay.text = AssemblyCSharp.Loc.text("play");
		textAchive.text = AssemblyCSharp.Loc.text("achivs");
		textEducation.text = AssemblyCSharp.Loc.text("education");
		//localization ends
	
		//load achievements and levels
		achivs = new Achivs(false);
		levels = new Levels();

		menu = GameObject.Find("Menu");
		
		// StoreEvents handlers are static events, so OnDestroy removes these same handlers when
		// the menu is destroyed.
		StoreEvents.OnItemPurchased += onItemPurchased;
		
		StoreEvents.OnUnexpectedErrorInStore += onUnexpectedErrorInStore;

		StoreEvents.OnStoreControllerInitialized += onStoreControllerInitialized;
			
		// A static flag, so the store is initialized once per app run even when this scene is
		// loaded again.
		if (!Achivs.shopInited) {
			Achivs.shopInited = true; 
			StoreController.Initialize(new ShopAssets()); 	
		}
		
		// Reads ownership right away so the ad objects are correct before any purchase event
		// arrives.
		ammunition1exists = StoreInventory.NonConsumableItemExists("pro_version");

		adsRemoveState(ammunition1exists);

		//set display mode
		this.currentMenu = DRAW_MENU;
		
		//check if we must scroll right away
		float scrollTo = PlayerPrefs.GetInt("scrollTo");
		// Any nonzero "scrollTo" pref opens the map list directly instead of the main menu.
		if (scrollTo == 0) {
			this.currentMenu = DRAW_MENU;
		} else {
			this.currentMenu = DRAW_LEVELS;
		}

		// Clearing the pref makes that jump to the map list apply to this one scene start only.
		PlayerPrefs.SetInt("scrollTo", 0);
		
		//scroll position set
		this.scrollPosition = Vector2.zero;

		// The fade-in starts after all setup so the first frames are drawn under an opaque
		// overlay.
		this.initFadeIn();
	}

	/// <summary>
	/// Unsubscribes the three handlers added in Start so the static store events no longer call
	/// this destroyed component.
	/// </summary>
	void OnDestroy() {
		StoreEvents.OnItemPurchased -= onItemPurchased;
		StoreEvents.OnUnexpectedErrorInStore -= onUnexpectedErrorInStore;
		StoreEvents.OnStoreControllerInitialized -= onStoreControllerInitialized;
	}
		
	/// <summary>
	/// Records the scene index and starts the fade-out. loadingLevel makes Update hide the menu and
	/// ignore input from now on; the load itself starts in OnGUI.
	/// </summary>
	public void loadLevel(int id) {
		this.loadingLevel = true;
		this.loadLevelId = id;
		this.initFadeOut();
	}
	private bool loadingLevel;

	// Update is called once per frame
	void Update () {
		
		// Input and button visibility are handled only when the menu is enabled, the Chartboost
		// view (cb.vis) is not showing and no level load has begun; otherwise the else branch
		// hides the buttons.
		if (!this.disableMainMenu && !cb.vis && !this.loadingLevel) {
			
			//if loading
			if (this.loader != null) {
				// Once an async load exists, the buttons stay hidden whatever currentMenu says.
				menu.SetActive(false);
				this.menuVisible = false;
			} else {
				//enabled\disable buttons
				if (this.currentMenu == this.DRAW_ACHIEVEMENTS) {
					menu.SetActive(false);
					this.menuVisible = false;
				} else if (this.currentMenu == this.DRAW_LEVELS || this.currentMenu == this.DRAW_EXIT) {
					menu.SetActive(false);
					this.menuVisible = false;
				} else if (this.currentMenu == this.DRAW_EDUCATION) {
					menu.SetActive(false);
					this.menuVisible = false;
					
					// Choosing education loads scene 1 right away. loadLevel sets loadingLevel, so
					// this branch does not run again on later frames.
					this.loadLevel(1);
				} else {
					menu.SetActive(true);
					this.menuVisible = true;
				}

			}
				
			// Escape goes back from achievements or the map list to the menu; from anywhere else,
			// including the exit panel itself, it opens the exit panel.
			if (Input.GetKeyDown(KeyCode.Escape)) {
				if (this.currentMenu == this.DRAW_ACHIEVEMENTS) {
					this.currentMenu = this.DRAW_MENU;
				} else if (this.currentMenu == this.DRAW_LEVELS) {
					this.currentMenu = this.DRAW_MENU;
				} else {
					this.currentMenu = this.DRAW_EXIT;
				}
			}
				
			//if a levels its scroll menu
			if (this.currentMenu == this.DRAW_LEVELS) {
				// With no single finger down and a velocity left from a fling, the list keeps
				// gliding. Mathf.Lerp clamps t to 1, so the speed reaches 0 after inertiaDuration,
				// and the velocity is cleared at t >= 2.
				if ( Input.touchCount != 1 && scrollVelocity != 0.0f ) {
					float t = (Time.time - timeTouchPhaseEnded)/inertiaDuration;
					float animationVelocity = Mathf.Lerp( scrollVelocity, 0, t );
					this.scrollPosition.x -= animationVelocity*Time.deltaTime;
					
					if (t >= 2f) {
						this.scrollVelocity = 0;
					}
					// While gliding, this return also skips the music check at the end of Update
					// for that frame.
					return;
				} else {
					if (Input.touches.Length > 0) {
						Touch touch = Input.touches[0];
						//handle left right scroll
						if (touch.phase == TouchPhase.Began) {
							// startScrollY holds the touch's x here, because the map list scrolls
							// horizontally.
							this.scrolled = false;
							this.scrollVelocity = 0;
							this.startScrollY = touch.position.x ;
							this.currentScrollPosition = this.scrollPosition.x;
							this.startTime = Time.time;
						} else if (touch.phase == TouchPhase.Moved) { // dragged
							float vDifference = touch.position.x - startScrollY; //distance moved in pixels.
							this.scrollPosition.x = currentScrollPosition - vDifference;
							Debug.Log(scrollPosition.x + " " + vDifference);
							// At rel 1, a drag of more than 15 px either way marks the gesture as
							// a scroll instead of a tap.
							if (vDifference > 15f*rel || vDifference < -15f*rel) {
								this.scrolled = true;
							}
						} else if (touch.phase == TouchPhase.Ended) {
							this.endScrollY = touch.position.x; //end position of touch.
							float distance = endScrollY - startScrollY; //distance between start of touch and end.
							this.deltaTime = (Time.time - startTime); //time from start of touch to end.
							
							// A fling needs at least 50 px and more than 400 px/s. For example,
							// 200 px in 0.25 s gives 800, which is stored as scrollVelocity.
							if ( Mathf.Abs(distance) >= 50f && deltaTime != 0) {
								int velocity = (int) (distance/deltaTime); //calculate velocity
								if ( Mathf.Abs(velocity) > 400) {
									this.scrollVelocity = velocity; //set velocity
								}
							}
							this.timeTouchPhaseEnded = Time.time;
						}
					}
				}
			} else if (this.currentMenu == this.DRAW_ACHIEVEMENTS) {
				// Same inertial glide as the map list, but applied to y and added, because here
				// scrollVelocity is measured from start y toward end y.
				if ( Input.touchCount != 1 && scrollVelocity != 0.0f ) {
					float t = (Time.time - timeTouchPhaseEnded)/inertiaDuration;
					float animationVelocity = Mathf.Lerp( scrollVelocity, 0, t );
					this.scrollPosition.y += animationVelocity*Time.deltaTime;
					
					if (t >= 2f) {
						this.scrollVelocity = 0;
					}
					return;
				} else {
					if (Input.touches.Length > 0) {
						Touch touch = Input.touches[0];
						//handle up down scroll
						if (touch.phase == TouchPhase.Began) {
							this.scrollVelocity = 0;
							this.startScrollY = touch.position.y ;
							this.currentScrollPosition = this.scrollPosition.y;
							this.startTime = Time.time;
						} else if (touch.phase == TouchPhase.Moved) { // dragged
							// Touch y grows upward while the scroll view's y grows downward, so
							// pulling the finger up by d raises scrollPosition.y by d.
							float vDifference = (int)startScrollY - touch.position.y; //distance moved in pixels.
							this.scrollPosition.y = currentScrollPosition - vDifference;
							Debug.Log(scrollPosition.y + " " + vDifference);
						} else if (touch.phase == TouchPhase.Ended) {
							this.endScrollY = touch.position.y; //end position of touch.
							float distance = (int)endScrollY - startScrollY; //distance between start of touch and end.
							this.deltaTime = (Time.time - startTime); //time from start of touch to end.
							
							if ( Mathf.Abs(distance) >= 50f && deltaTime != 0) {
								int velocity = (int) (distance/deltaTime); //calculate velocity
								if ( Mathf.Abs(velocity) > 400) {
									this.scrollVelocity = velocity; //set velocity
								}
							}
							this.timeTouchPhaseEnded = Time.time;
						}
					}
				}
				
			} else {
				// On the main menu, a touch only resets the scroll state so that a stale fling
				// does not carry into the next panel.
				if (Input.touches.Length > 0) {
					Touch touch = Input.touches[0];

					//we touch case
					if (touch.phase == TouchPhase.Began) {
						this.scrollVelocity = 0;
						this.startScrollY = touch.position.y ;
						this.currentScrollPosition = this.scrollPosition.y;
						this.startTime = Time.time;						
					}

				}
			}

		} else {
			// Music runs even while the menu is hidden or loading, as long as it is not switched
			// off.
			menu.SetActive(false);
			this.menuVisible = false;
		}

		// When the current clip stops (the first clip the AudioSource plays), the source switches
		// to loopClip and loops it.
		if (!this.musicOff) {
			if (!audio.isPlaying) {
				audio.clip = loopClip;
				audio.loop = true;
				audio.Play();
			}
		}
	}

	void OnGUI() {
		// Resets timeScale and full GUI opacity every GUI pass, so a drawExit or fade alpha from
		// the previous call does not carry over.
		Time.timeScale = 1f;

		GUI.skin = customSkin;

		Color guic = GUI.color;
					guic.a = 1f;
					GUI.color = guic;
	

		// Panel rectangles are recomputed on every GUI call from the current screen size, so they
		// follow resolution changes.
		if (!disableMainMenu && this.loader == null) {
			middleW = Screen.width / 2;
			middleH = Screen.height / 2;

			//main panel size
			panelLeft = middleW - panelWidth / 2;
			panelTop = middleH - panelHeight / 2;
			
			// The achievements and map panels are narrowed by 3.5 paddings but never wider than
			// 90% of the screen.
			panelAwidth = Screen.width - this.panelAchievementsPadding * 3.5f;
			if (panelAwidth > Screen.width*0.9f) {
				panelAwidth = Screen.width*0.9f;
			}

			panelAheight = Screen.height - ( this.panelAchievementsPadding + this.panelAchievementsBottomPadding ) - 30;
			// The map panel has a fixed height of 275*rel + 40, so 315 px at rel 1, and is centred
			// vertically like the achievements panel.
			this.panelAheightLevel = (275 * this.rel) + 40;
			panelAleft = middleW - this.panelAwidth / 2;
			panelAtop = middleH - ( this.panelAheight + this.panelAchievementsBottomPadding )/2 + 30;

			this.panelAtopLevel = middleH - ( this.panelAheightLevel + this.panelAchievementsBottomPadding )/2 + 30;	

			if (this.currentMenu == this.DRAW_ACHIEVEMENTS) {
				drawAchievements();			
			} else if(this.currentMenu == this.DRAW_LEVELS) {

				drawLevels();

			} else if(this.currentMenu == this.DRAW_EXIT) {
				drawExit();
			}
		}

		// The overlay is drawn after the panels so it covers them; its colour alpha is the fade's
		// current opacity.
		if (makeFade) {
			alpha += fadeDir * fadeSpeed * Time.deltaTime;
			alpha = Mathf.Clamp01(alpha);
			Color guiac = GUI.color;
			guiac.a = alpha;
			GUI.color = guiac;
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), fadeTexture);
			// alpha clamps at 1, so without the loading flag this branch would start a new load on
			// every later frame.
			if (alpha >= 1 && !loading) {
					loading = true;
					loader = Application.LoadLevelAsync (loadLevelId);
			}
		}

		// fadeDir is -1 here, so alpha drops toward 0 and the overlay becomes transparent.
		if (makeFadeIn) {
			alpha += fadeDir * fadeSpeed * Time.deltaTime;
			alpha = Mathf.Clamp01(alpha);
			Color guiac = GUI.color;
			guiac.a = alpha;
			GUI.color = guiac;
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), fadeTexture);
			if (alpha >= 1) {
				makeFadeIn = false;
			}
		}
	
		// Drawn last at full opacity, so the progress text stays readable over the opaque fade.
		if (this.loader != null) {
			Color guiac = GUI.color;
			guiac.a = 1f;
			GUI.color = guiac;
			float mW = Screen.width / 2;
			float mH = Screen.height / 2;

			float loadingLeft = mW - panelLoadingWidth / 2;
			float loadingTop = mH - panelLoadingHeight / 2;

			// loader.progress runs from 0 to 1; for example, 0.5 is shown as "50%".
			GUI.Label(new Rect(loadingLeft, loadingTop, panelLoadingWidth, panelLoadingHeight ), AssemblyCSharp.Loc.text("loading")+": " + Mathf.Round(loader.progress * 100) + "%", GUI.skin.label);
		}
	}


	void drawAchievements() {
		// The panel uses the shared scrollPosition; Update writes its y from swipes, and
		// BeginScrollView writes it back when the view is scrolled directly.
		GUILayout.BeginArea (new Rect ( this.panelAleft, this.panelAtop, this.panelAwidth, this.panelAheight), customSkin.customStyles[BOX_ACHIVE]);
			GUILayout.BeginVertical();			
				this.scrollPosition = GUILayout.BeginScrollView (this.scrollPosition);	
			
			// Starts at 1, so entry 0 of achivs.list is never drawn.
			for (int i=1;i<achivs.list.Length;i++) {
				Achive achive = achivs.list[i];
				//inBlock achive
				GUILayout.BeginHorizontal(customSkin.customStyles[BOX_STYLE_IN]);	
				
				// Locked achievements draw their star at 25% opacity; colour is reset to full
				// before the text, and the label styles show whether the achievement is done.
				if (achive.ready) {
					GUI.color = new Color( 1f, 1f, 1f, 1f );
				} else {
					GUI.color = new Color( 1f, 1f, 1f, 0.25f );
				}
				//star block
				if (achive.starType == 1) {
					GUILayout.Box(this.starCooper, customSkin.customStyles[BOX_STAR_COOPER]);
				} else if (achive.starType == 2) {
					GUILayout.Box(this.starSilver, customSkin.customStyles[BOX_STAR_COOPER]);
				} else if (achive.starType == 3) {
					GUILayout.Box(this.starGold, customSkin.customStyles[BOX_STAR_COOPER]);
				}
				
				GUI.color = new Color( 1f, 1f, 1f, 1f );
				//description border
				GUILayout.BeginVertical();
				if (achive.ready) {
					GUILayout.Label(achive.name, customSkin.customStyles[LABEL_STYLE_READY_TITLE_ACH]);
					GUILayout.Label(achive.description, customSkin.customStyles[LABEL_STYLE_READY_DESCRIPTION]);
				} else {
					GUILayout.Label(achive.name, customSkin.customStyles[LABEL_STYLE_TITLE]);
					GUILayout.Label(achive.description, customSkin.customStyles[LABEL_STYLE_DESCRIPTION]);
				}
				GUILayout.EndVertical();
				//end description block
				
				GUILayout.EndHorizontal();
				//end inBlock
			}
			
			GUILayout.EndScrollView();
			GUILayout.EndVertical();
		GUILayout.EndArea();
		
		// Title plate, 240x60 times rel, centred on the panel's top edge and drawn outside the
		// layout area so it can overlap the border.
		GUI.DrawTexture(new Rect( middleW - 120*this.rel, this.panelAtop -30*this.rel, 240*this.rel, 60*this.rel ), this.boxTitle);
		GUI.Label(new Rect(middleW, this.panelAtop - 8*this.rel, 0, 0), AssemblyCSharp.Loc.text("achivs"), customSkin.customStyles[LABEL_STYLE_TITLE_BOX]);
		
		// The 51*rel square is offset by half its size, so the close button sits centred on the
		// panel's top-right corner.
		Rect bclose = new Rect(panelAleft + panelAwidth - 25.5f*rel, this.panelAtop -25.5f*rel, 51*this.rel, 51*this.rel );
		
		GUI.DrawTexture(bclose, this.boxClose);
		
		// An empty GUIStyle makes the button invisible, so only the boxClose texture drawn under
		// it shows.
		if (GUI.Button (bclose, string.Empty, new GUIStyle())) {
			this.currentMenu = this.DRAW_MENU;
		}
	}

	/// <summary>
	/// Lays the maps out in one horizontal row inside a scroll view that always shows the
	/// horizontal bar; Update drives scrollPosition.x from swipes.
	/// </summary>
	void drawLevels() {
		GUILayout.BeginArea (new Rect (panelAleft, this.panelAtopLevel, this.panelAwidth, this.panelAheightLevel), customSkin.customStyles[BOX_ACHIVE]);
		GUILayout.BeginVertical();			
		this.scrollPosition = GUILayout.BeginScrollView (this.scrollPosition, true, false);	

		GUILayout.BeginHorizontal();
		for (int i=1;i<levels.list.Length;i++) {
			Level level = levels.list[i];

			GUILayout.BeginVertical(customSkin.customStyles[BOX_STYLE_IN_NEW]); //inBlock achive
			
			//icons

			GUILayout.BeginHorizontal();
			 
 			GUILayout.FlexibleSpace();

			// level.coreId indexes levelTextures, so every coreId in the list must be a valid
			// index into that array.
			GUILayout.Box(this.levelTextures[level.coreId], customSkin.customStyles[BOX_LEVEL_IMG]);

			Rect r = GUILayoutUtility.GetLastRect();
			
			// The name label is drawn over the image's own rect, on top of the picture.
			GUI.Label(r, level.name, customSkin.customStyles[LABEL_STYLE_READY_TITLE]);

			//score

			r.y = r.y + (boxImageHeight - this.bestScoreHeight*this.rel);

			// r was moved down by the image height minus the strip height (190 - 35 = 155 at rel
			// 1), so both labels sit in the image's bottom strip, with different styles.
			GUI.Label(r, "Best score: "+level.maxKilled, customSkin.customStyles[LABEL_RATING]);
		
			// Shows stars out of the number of levels in the group; for ids 5 through 9 with 2
			// stars this reads "2/5".
			GUI.Label(r, level.stars.ToString()+'/'+(level.toId - level.id + 1).ToString(), customSkin.customStyles[LABEL_STYLE_COMPLETED]);

			GUILayout.FlexibleSpace();

			GUILayout.EndHorizontal();


			GUILayout.EndVertical();

			// After EndVertical, GetLastRect covers the whole card, so the invisible button below
			// makes the entire card clickable.
			Rect last = GUILayoutUtility.GetLastRect();

			// A release that ends a drag also counts as a click here; the scrolled flag eats that
			// one click and resets itself instead of opening the level.
			if (GUI.Button(last, string.Empty, new GUIStyle())) {
				if (this.scrolled) {
					this.scrolled = false;
				} else {
					int id = 0;
					// With ids 5 through 9 and 2 stars, the next unplayed level is 7. With 5
					// stars, 5 + 5 > 9, so a level is picked at random instead.
					if (level.id + level.stars <= level.toId) {
						id = level.id + level.stars;
					} else {
						// The integer Random.Range excludes its upper bound, so toId + 1 lets toId
						// itself be picked.
						id = UnityEngine.Random.Range(level.id,level.toId+1);
					}
					Debug.Log(level.id + " " + level.toId + " " + id);
					// The map's coreId is stored in prefs before the scene changes, so it is still
					// available in the loaded scene.
					PlayerPrefs.SetInt("coreId", level.coreId);
	
					if (GoogleAnalytics.instance) {
    					GoogleAnalytics.instance.LogScreen("Map "+level.level_type);
  					}

					this.loadLevel(id);
				}
			}
		}	

		GUILayout.EndHorizontal();	

		GUILayout.EndScrollView();	

		GUILayout.BeginHorizontal();

		GUILayout.FlexibleSpace();
		
		GUILayout.Label(Loc.text("swipe_l_r"), customSkin.customStyles[LABEL_STYLE_READY_DESCRIPTION]);

		GUILayout.FlexibleSpace();
		
		GUILayout.EndHorizontal();

		GUILayout.EndVertical();

		GUILayout.EndArea();
		
		GUI.DrawTexture(new Rect(middleW - 120*this.rel, this.panelAtopLevel -30*this.rel, 240*this.rel, 60*this.rel ), this.boxTitle);
		GUI.Label(new Rect(middleW, this.panelAtopLevel - 8*this.rel, 0, 0), AssemblyCSharp.Loc.text("selectMap"), customSkin.customStyles[LABEL_STYLE_TITLE_BOX]);
		
		
		Rect bclose = new Rect(panelAleft + panelAwidth - 25.5f*rel, this.panelAtopLevel -25.5f*rel, 51*this.rel, 51*this.rel );
		
		GUI.DrawTexture(bclose, this.boxClose);

		if (GUI.Button (bclose, string.Empty, new GUIStyle())) {
			this.currentMenu = this.DRAW_MENU;
		}
	}


	void drawExit() {
		// The exit panel is the main-menu panel size plus 50 px extra height for the two buttons.
		GUILayout.BeginArea (new Rect (panelLeft, panelTop, panelWidth, panelHeight + 50 ), customSkin.customStyles[BOX_ACHIVE]);
		GUILayout.BeginVertical();			
		
		GUILayout.BeginHorizontal(customSkin.customStyles[BOX_STYLE_IN]);

		GUILayout.Label(Loc.text("real_exit"), customSkin.customStyles[LABEL_STYLE_READY_DESCRIPTION]);

		GUILayout.EndHorizontal();			
		
		GUILayout.BeginHorizontal();
			
		GUILayout.FlexibleSpace();

		GUILayout.BeginVertical();
		
		if( GUILayout.Button( AssemblyCSharp.Loc.text("stay") ) ) {
			// 0 matches no DRAW_ constant, so Update shows the main menu buttons; OnGUI draws no
			// panel for it.
			this.currentMenu = 0;
			Time.timeScale = 1;
		}
		
		if( GUILayout.Button( AssemblyCSharp.Loc.text("exit_btn") ) ) {
			Application.Quit();
		}
		
		GUILayout.EndVertical();
		
		GUILayout.FlexibleSpace();
		
		GUILayout.EndHorizontal();
		
		GUILayout.EndVertical();
		GUILayout.EndArea();
		
		GUI.DrawTexture(new Rect(middleW - 120*this.rel, this.panelTop -30*this.rel, 240*this.rel, 60*this.rel ), this.boxTitle);
		GUI.Label(new Rect(middleW, this.panelTop - 8*this.rel, 0, 0), AssemblyCSharp.Loc.text("exit"), customSkin.customStyles[LABEL_STYLE_TITLE_BOX]);
		
		Rect bclose = new Rect(panelLeft + panelWidth - 25.5f*rel, this.panelTop -25.5f*rel, 51*this.rel, 51*this.rel );
		
		GUI.DrawTexture(bclose, this.boxClose);
	
		if (GUI.Button (bclose, string.Empty, new GUIStyle())) {
			this.currentMenu = 0;
			Time.timeScale = 1;
		}

	}
	
	/// <summary>
	/// Scale factor against refWidth, set once in Start and used by every size and offset in the
	/// layout; it stays 1 when the screen is exactly refWidth wide.
	/// </summary>
	private float rel = 1f;
}
