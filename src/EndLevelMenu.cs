/*
 * Shows the end-of-level panel over a paused game and moves to another scene through a full-screen
 * fade. Awake scales the panel and the shared GUISkin styles by screen width, reads saved
 * preferences, starts the Facebook SDK and, on Android without the pro purchase, subscribes to ad
 * events. Once triggerMenu is set, OnGUI shows at most one interstitial and, while none is
 * visible, draws the result panel through drawTip. Every navigation goes through loadLevel, which
 * records the target scene and starts a fade-out; OnGUI starts the asynchronous load at full
 * opacity and then draws its progress.
 */
using UnityEngine;
using Facebook;
using Soomla;
using AssemblyCSharp;

public class EndLevelMenu : MonoBehaviour {
    /// <summary>
    /// Alpha change per second of Time.deltaTime; at 1.5 a full fade between 0 and 1 takes about
    /// 0.67 seconds.
    /// </summary>
    public float fadeSpeed = 1.5f;
    /// <summary>
    /// Shared by the fade-in and the fade-out: fadeDir -1 lowers alpha toward 0, +1 raises it
    /// toward 1.
    /// </summary>
    private float alpha = 1.0f;
    private int fadeDir = -1;
	public Texture2D fadeTexture;

    public float panelLoadingWidth = 200.0f;
    public float panelLoadingHeight = 70.0f;
    /// <summary>
    /// Non-null once the scene load has begun; OnGUI then draws the loading percentage instead of
    /// relying on any other state.
    /// </summary>
    private AsyncOperation loader;
    /// <summary>
    /// Keeps LoadLevelAsync from being called again on later OnGUI calls while alpha stays at 1.
    /// </summary>
    private bool loading = false;
    private int loadLevelId;
    /// <summary>
    /// Makes the "rnd" preference flip only once per menu instance, not on every OnGUI call.
    /// </summary>
    private bool rndInited = false;

    public bool makeFade = false;
    private bool makeFadeOut = false;
    public GameObject cam;
    public GameObject over;
    private bool leadboltCached = false;
    private Achivs achivs;
    public AudioClip winClip;
    public AudioClip looseClip;

    public bool triggerMenu = false;
    public bool menuVictory = false;
    public bool timeEnd = false;
    private Score score;
    private bool endGamePlayed = false;

    private bool soundOff = false;

    private float middleW;
    private float middleH;
    private float panelWidth = 450.0f;
    private float panelHeight = 315.0f;
    private float panelLeft;
    private float panelTop;
    
    public float refWidth = 800.0f;
    public float minMultiply = 0.5f;
    private float maxMultiply = 2.0f;
    /// <summary>
    /// Screen-width scale factor applied to the panel, skin sizes and the title and close textures,
    /// clamped to minMultiply..maxMultiply in Awake.
    /// </summary>
    private float rel = 1.0f; // relation

    tutorialControl tc;

    private bool scoreSent = false;

    public GUISkin customSkin;
    public Texture boxTitle;
    public Texture boxClose;

    private bool ammunition1exists;

    /// <summary>
    /// The id is stored before the fade starts, so a later call made before loading begins replaces
    /// the target scene while the running fade-out continues.
    /// </summary>
    public void loadLevel(int id) {
        loadLevelId = id;
        initFadeOut();
    }

    public void initFadeIn() {
        makeFade = true;
        alpha = 1.0f;
        fadeDir = -1;
    }

    /// <summary>
    /// Only the first call takes effect; clearing makeFade stops a running fade-in, since both
    /// fades write the same alpha and fadeDir.
    /// </summary>
    public void initFadeOut() {
        if (!makeFadeOut) {
            makeFadeOut = true;
            makeFade = false;
            alpha = 0.0f;
            fadeDir = 1;
        }
    }

    private AndroidJavaClass jc;
    private AndroidJavaObject jo;
    private AndroidJavaObject adi;
    /// <summary>
    /// Set only by onAdCached, after the ad library reports a cached ad.
    /// </summary>
    private bool adReady = false;
    /// <summary>
    /// True while the cached ad is shown; it hides the panel and makes Escape close the ad instead
    /// of leaving the scene.
    /// </summary>
    public bool visibleAd = false;
    private PlayerControl playerControl;
    private Timer timer;
	public bool disableAds = false;
	/// <summary>
	/// Makes the ad choice in OnGUI happen once, on the first OnGUI call after triggerMenu is set.
	/// </summary>
	private bool advertInited = false;

	private bool liked = false;

    private void Awake() {
        leadboltCached = false;
        tc = GameObject.Find("Mobile Dual Stick Control Rig").GetComponent<tutorialControl>();
        cam = GameObject.Find("mainCamera");
        over = GameObject.Find("GameOverText");

		// Only the stored value 5, which the like button writes, counts as liked; a missing key
		// reads as 0.
		if (PlayerPrefs.GetInt ("liked") != 5) {
			liked = false;
		} else {
			liked = true;
		}

        // Width 1280 gives 1280/800 = 1.6; width 320 gives 0.4, raised to 0.5; width 2000 gives
        // 2.5, lowered to 2.0.
        if(Screen.width != refWidth) {
            rel = Screen.width/refWidth;
            if(rel < minMultiply) rel = minMultiply;
            if(rel > maxMultiply) rel = maxMultiply;
        }
        
        // Scaled once here, so the panel is 720 by 504 at rel 1.6; SetInit later adds an unscaled
        // 20 to the height.
        panelWidth *= rel;
        panelHeight *= rel;

        // Sizes are assigned from fixed base values rather than multiplied, so running Awake again
        // does not compound the scaling.
        customSkin.customStyles[ MainMenu.LABEL_STYLE_READY_DESCRIPTION ].fontSize = (int)(16*rel);
        customSkin.button.fontSize = (int)(16*rel);
        
        customSkin.customStyles[ MainMenu.LABEL_STYLE_TITLE_BOX ].fontSize = (int)(18*rel);
        customSkin.customStyles[ MainMenu.BOX_ACHIVE ].padding.top = (int)(35*rel);

        customSkin.customStyles[ MainMenu.LABEL_STYLE_SHOP ].fontSize = (int)(14*rel);
        customSkin.customStyles[ MainMenu.LABEL_STYLE_SHOP_BOLD ].fontSize = (int)(16*rel);

        customSkin.customStyles[ MainMenu.SOCIAL_FACEBOOK ].fixedWidth = 50*rel;
        customSkin.customStyles[ MainMenu.SOCIAL_FACEBOOK ].fixedHeight = 50*rel;

        customSkin.customStyles[ MainMenu.SOCIAL_VK ].fixedWidth = 50*rel;
        customSkin.customStyles[ MainMenu.SOCIAL_VK ].fixedHeight = 50*rel;

        customSkin.customStyles[ MainMenu.SOCIAL_TWITTER ].fixedWidth = 50*rel;
        customSkin.customStyles[ MainMenu.SOCIAL_TWITTER ].fixedHeight = 50*rel;

        customSkin.button.fontSize = (int)(16*rel);
        customSkin.button.fixedWidth = 160*rel;
        customSkin.button.fixedHeight = 37*rel;

        customSkin.button.margin.top = (int)(10*rel);
        customSkin.button.margin.bottom = (int)(10*rel);
        customSkin.button.margin.left = (int)(15*rel);
        customSkin.button.margin.right = (int)(15*rel);

        PlayerPrefs.SetInt("scrollTo", 1);

        if(PlayerPrefs.GetInt("soundOff") == 1) {
            soundOff = true;
        } else {
            soundOff = false;
        }

		// Owning the "pro_version" item turns off every ad path below and in OnGUI.
		ammunition1exists = StoreInventory.NonConsumableItemExists("pro_version");
		if(ammunition1exists) {
			disableAds = true;
		}

        score = GameObject.Find("Score").GetComponent<Score>();

        FB.Init(this.SetInit, this.OnHideUnity, null);

        timer = GameObject.Find("Timer").GetComponent<Timer>();

		// Subscriptions here are undone in OnDestroy so the ad events do not reach a destroyed
		// menu.
		if (!disableAds && Application.platform == RuntimePlatform.Android) {
            AdControllerLB.initAdWithSectionId("YOUR_LEADBOLT_SECTION_ID", AdControllerLB.TYPE_DISPLAY);
            AdControllerLB.onAdCachedEvent += onAdCached;
            AdControllerLB.onAdClosedEvent += onAdClosed;
        }

        // winClip starts playing at load; drawTip waits for it to stop before playing the end
        // clip.
        if(!soundOff) {
            audio.clip = winClip;
            audio.Play();
        }
    }

    /// <summary>
    /// Only requests caching; adReady stays false until onAdCached fires, so OnGUI will not show
    /// this ad before then.
    /// </summary>
    public void cacheLeadbolt() {
		if (!disableAds && Application.platform == RuntimePlatform.Android) {
            AdControllerLB.loadAdToCache();
            leadboltCached = true;
        }
    }

    /// <summary>
    /// Callback passed to FB.Init; it grows the panel by 20 pixels, after it was scaled, and
    /// enables the component.
    /// </summary>
    private void SetInit() {
        panelHeight += 20;
        this.enabled = true; // "enabled" is a property inherited from MonoBehaviour

        if (FB.IsLoggedIn) {
            Debug.Log("Already logged in");
        }
    }

    /// <summary>
    /// timer.dif of 125 gives 2 minutes and 5 seconds, padded to "02:05" for the shared message.
    /// </summary>
    private void OnLoggedIn() {
        int mins = (int)(timer.dif / 60);
        int secs = (int)(timer.dif % 60);

        string sMins = mins.ToString();
        string sSecs = secs.ToString();

        if(mins < 10) {
            sMins = "0" + sMins;
        }

        if(secs < 10) {
            sSecs = "0" + sSecs;
        }

        string allStr = Loc.text("i_crashed") + " " + score.score.ToString() + " " + Loc.text("enemies") + " " + Loc.text("in") + " " + sMins + ":" + sSecs + " " + Loc.text("i_crashed_end");

        // Posts a feed story linking the store page, with the localized title and the score and
        // time text as its description.
        FB.Feed("", "https://play.google.com/store/apps/details?id=com.welvotra.zombie", Loc.text("i_am_cool"), "Download from Google Play", allStr, "http://welvotra.example/safari/logo.png", "", "", "", "");
        Debug.Log("Logged in. ID: " + FB.UserId);
    }

    /// <summary>
    /// Shares only if the login ended with a logged-in user; a cancelled or failed login does
    /// nothing.
    /// </summary>
    void LoginCallback(FBResult result) {
        Debug.Log("LoginCallback");

        if (FB.IsLoggedIn) {
            OnLoggedIn();
        }
    }

    /// <summary>
    /// Freezes game time while the SDK covers the game and restores normal speed when it returns.
    /// </summary>
    private void OnHideUnity(bool isGameShown) {
        Debug.Log("OnHideUnity");

        if (!isGameShown) {
            // pause the game - we will need to hide
            Time.timeScale = 0;
        } else {
            // start the game back up - we're getting focus again
            Time.timeScale = 1;
        }
    }

    /// <summary>
    /// Loads the level list if it is missing, since drawTip reads levels.list and scoreToOpenNext
    /// on every draw.
    /// </summary>
    private void Start() {
        playerControl = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerControl>();
        if(playerControl.levels == null) {
            playerControl.getLevels();
        }

        initFadeIn();

        
    }



    void Update() {
        if (Input.GetKeyDown(KeyCode.Escape)) {
            // If the interstitial consumes the back press, nothing else happens on this key press.
            if (ChartboostSDK.CBExternal.onBackPressed ()) {
				return;
			}

            // With the panel up and no ad visible, Escape goes to scene 0; with an ad visible it
            // only closes that ad.
            if (triggerMenu && !visibleAd) {
				Debug.Log ("load 0");
                loadLevel(0);
            } else if(visibleAd) {
                visibleAd = false;
                AdControllerLB.destroyAd();
            }
        }
    }

    void OnGUI() {
        
        Color newColor = GUI.color;
        newColor.a = 1.0f;
        GUI.color = newColor;

        // Screen.width/2 is integer division, so a width of 801 gives 400.
        middleW = Screen.width/2;
        middleH = Screen.height/2;
        panelLeft = middleW - (panelWidth/2);
        panelTop = middleH - (panelHeight/2);

        GUI.skin = customSkin;

        if(triggerMenu) {
			if(!advertInited) {
				Debug.Log("advert inited " + adReady + " " + disableAds);
				advertInited = true;
				// The cb interstitial is tried first; the cached ad is used only when cb has
				// nothing loaded.
				if(cb.cbLoaded && !disableAds && Application.platform == RuntimePlatform.Android) {
					cb.showInterstitial();
					Debug.Log("load ad cb");
				} else if(adReady && !disableAds && Application.platform == RuntimePlatform.Android) {
					visibleAd = true;
					Debug.Log("load ad");
					AdControllerLB.loadAd();
				}
			}
			// если леадболт инициализирован, значит ждем, если не инициализирован, значит рисуем окружение
			if(!visibleAd && !cb.visible()) {
				
            	drawTip();
			} else {

				// Game time stays stopped while any ad covers the screen; the panel is drawn only
				// after the ad is gone.
				Time.timeScale = 0;
			}
        }


		// The fade-in draws the fade texture over everything, thinning it each call until alpha
		// reaches 0.
		if (makeFade) {
			alpha += fadeDir * fadeSpeed * Time.deltaTime;
			alpha = Mathf.Clamp01(alpha);	
		 
			newColor = GUI.color;
			newColor.a = alpha;
		 
		    GUI.color = newColor;

            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeTexture);

			// When the screen is fully clear, the fade-in ends and tc.initTip(false) is called
			// once.
			if (alpha <= 0) {
                makeFade = false;
                tc.initTip(false);
			}
		}

        if (makeFadeOut) {
            // drawTip sets timeScale to 0, which makes Time.deltaTime zero; without this reset
            // alpha would never reach 1 and the load would never start.
            Time.timeScale = 1;

            alpha += fadeDir * fadeSpeed * Time.deltaTime;
            alpha = Mathf.Clamp01(alpha);	
		 
			newColor = GUI.color;
			newColor.a = alpha;
		 
		    GUI.color = newColor;

            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeTexture);

			if (alpha >= 1.0f && !loading) {
				loading = true;
				loader = Application.LoadLevelAsync(loadLevelId);
			}
        }

        // Progress 0.456 shows as 46%; the label stays at full opacity above the fade texture.
        if(loader != null) {
            newColor.a = 1.0f;
            GUI.color = newColor;

            var middleW = Screen.width/2;
		    var middleH = Screen.height/2;
            var panelLeft = middleW - (panelLoadingWidth/2);
		    var panelTop = middleH - (panelLoadingHeight/2);

            GUI.Label(new Rect(panelLeft, panelTop, panelLoadingWidth, panelLoadingHeight), Loc.text("loading") + ": " + Mathf.Round(loader.progress*100) + "%", GUI.skin.label);   

        }
    }

    /// <summary>
    /// Draws the result panel each OnGUI call while no ad is visible, keeping game time stopped.
    /// </summary>
    private void drawTip() {
        Time.timeScale = 0;

		GUILayout.BeginArea(new Rect(panelLeft, panelTop, panelWidth, panelHeight), customSkin.customStyles[MainMenu.BOX_ACHIVE]);
		GUILayout.BeginVertical();

        // Uses the same minutes and seconds formatting as OnLoggedIn for the share texts.
        int mins = (int)(timer.dif/60);
        int secs = (int)(timer.dif % 60);
        string sMins = mins.ToString();
        string sSecs = secs.ToString();

        if(mins < 10) {
            sMins = "0" + sMins;
        }

        if(secs < 10) {
            sSecs = "0" + sSecs;
        }

        // The score and share buttons are shown on a victory and in every survival result.
        if((menuVictory || playerControl.survivalMode) ) {
            GUILayout.BeginVertical(customSkin.customStyles[MainMenu.BOX_STYLE_IN]);
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            GUILayout.Label("Your score: " + score.score.ToString(), customSkin.customStyles[ MainMenu.LABEL_STYLE_SHOP_BOLD ]);
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();

            GUILayout.Label(Loc.text("share") + ":", customSkin.customStyles[ MainMenu.LABEL_STYLE_SHOP ]);
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();

            // Not logged in starts a login whose callback shares; already logged in shares at
            // once.
            if(GUILayout.Button(string.Empty, customSkin.customStyles[ MainMenu.SOCIAL_FACEBOOK ])) {
                if (!FB.IsLoggedIn) {
                    FB.Login("email,publish_stream", this.LoginCallback);
                } else {
                    OnLoggedIn();
                }
            }

            

            if(GUILayout.Button(string.Empty, customSkin.customStyles[ MainMenu.SOCIAL_TWITTER ])) {
                // The message and store link are escaped separately and joined with an unescaped
                // space inside the text parameter.
                Application.OpenURL(TWITTER_ADDRESS + "?text=" + WWW.EscapeURL(Loc.text("i_crashed") + " " + score.score.ToString() + " " + Loc.text("enemies") + " " + Loc.text("in") + " " + sMins + ":" + sSecs + " " + Loc.text("i_crashed_end")) + " "
                                   +  WWW.EscapeURL("https://play.google.com/store/apps/details?id=com.welvotra.zombie") + "&lang=" + WWW.EscapeURL(TWEET_LANGUAGE));
            }

            if(GUILayout.Button(string.Empty, customSkin.customStyles[ MainMenu.SOCIAL_VK ])) {
                // Opens the VK share page with the store link, localized title, score text and
                // image, each escaped as its own parameter.
                Application.OpenURL( "http://vk.com/share.php?url=" + WWW.EscapeURL("https://play.google.com/store/apps/details?id=com.welvotra.zombie")
                    + "&title=" + WWW.EscapeURL(Loc.text("i_am_cool"))
                    + "&description=" + WWW.EscapeURL(Loc.text("i_crashed") + " " + score.score.ToString() + " " + Loc.text("enemies") + " " + Loc.text("in") + " " + sMins + ":" + sSecs + " " + Loc.text("i_crashed_end"))
                    + "&image=" + WWW.EscapeURL("http://welvotra.example/safari/logo.png") );

            }           

            
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();
            GUILayout.EndVertical();
        }

        GUILayout.BeginHorizontal();
        // Reloads the current scene through the same fade-out.
        if(GUILayout.Button(Loc.text("repeat"))) {
            loadLevel(Application.loadedLevel);
        }

        GUILayout.FlexibleSpace();

        // Scenes 0 and 1 always show the next button; elsewhere the score needed to unlock the
        // next level is shown instead.
        if(playerControl.canGoToNextLevel || Application.loadedLevel < 2) {
            if(GUILayout.Button(Loc.text("nextLevel"))) {

                // Index 0 is skipped; the next scene is loaded only if some later entry has the
                // player's coreId, otherwise the button does nothing.
                for(var i = 1; i < playerControl.levels.list.Length; i++) {
                    Level levelInfo = playerControl.levels.list[i];
                    if(levelInfo.coreId == playerControl.coreId) {
                        int jump = Application.loadedLevel + 1;
                        // After scene 31 play wraps to scene 2, so 31 loads 2 and 30 loads 31.
                        if(jump > 31) {
                            jump = 2;
                        }
                        loadLevel(jump);
                        break;
                    }
                }

                
            }
        } else {
            // scoreToOpenNext is indexed by scene index minus 1, so scene 2 reads
            // scoreToOpenNext[1].
            int realLoaded = Application.loadedLevel - 1;
            // The shared style's top padding is changed for this one label and restored right
            // after, so other labels keep their spacing.
            int lastTopPadding = customSkin.customStyles[ MainMenu.LABEL_STYLE_SHOP_BOLD ].padding.top;
            customSkin.customStyles[ MainMenu.LABEL_STYLE_SHOP_BOLD ].padding.top = (int)(10*rel);
            GUILayout.Label(Loc.text("gainScore") + " " + playerControl.levels.scoreToOpenNext[ realLoaded ] + " " + Loc.text("gainScoreNext"), customSkin.customStyles[ MainMenu.LABEL_STYLE_SHOP_BOLD ]);
            customSkin.customStyles[ MainMenu.LABEL_STYLE_SHOP_BOLD ].padding.top = lastTopPadding;
        }

        GUILayout.EndHorizontal();

        GUILayout.FlexibleSpace();
        if(!rndInited) {
            rndInited = true;
            // Flipping the saved value each visit makes the like prompt appear every other time
            // past scene 4.
            if(PlayerPrefs.GetInt("rnd") == 0) {
                PlayerPrefs.SetInt("rnd", 1);
            } else {
                PlayerPrefs.SetInt("rnd", 0);
            }
        }

        

		// The like prompt shows when not liked and either the flip is 1 or the scene index is 4 or
		// less; otherwise the sign-in or leaderboard row shows.
		if(!liked && (PlayerPrefs.GetInt("rnd") == 1 || Application.loadedLevel <= 4)) {


			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.Label(Loc.text("like_game_text"), customSkin.customStyles[ MainMenu.LABEL_STYLE_SHOP ]);
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();

			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			if(GUILayout.Button(Loc.text("like_game"))) {
				// Stores the liked flag for later visits; liked itself is read only in Awake, so
				// this panel keeps showing the prompt.
				PlayerPrefs.SetInt("liked", 5);
				Application.OpenURL("market://details?id=com.welvotra.zombie");
			}
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();

		
        } else {
            // The label and button both depend on whether the local user is already authenticated.
            if(!Social.localUser.authenticated) {
                GUILayout.BeginHorizontal();
			    GUILayout.FlexibleSpace();
			    GUILayout.Label(Loc.text("sign_in"), customSkin.customStyles[ MainMenu.LABEL_STYLE_SHOP ]);
			    GUILayout.FlexibleSpace();
			    GUILayout.EndHorizontal();
            } else { 
                GUILayout.BeginHorizontal();
	            GUILayout.FlexibleSpace();
	            GUILayout.Label(Loc.text("how_cool"), customSkin.customStyles[ MainMenu.LABEL_STYLE_SHOP ]);
	            GUILayout.FlexibleSpace();
	            GUILayout.EndHorizontal();
            }

            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();

            if(!Social.localUser.authenticated) {
                if(GUILayout.Button(Loc.text("sign_in_btn_new"))) {
                    // A successful sign-in saves "signin_on_login" as 1; a failed one saves
                    // nothing.
                    Social.localUser.Authenticate((bool success) => {
			            if (success) {
                            PlayerPrefs.SetInt("signin_on_login", 1);
			            }
		            });
                }
            } else {
                if(GUILayout.Button(Loc.text("show_score"))) {
                    Social.ShowLeaderboardUI();
                }
            }

            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();
        }

        GUILayout.EndVertical();
		GUILayout.EndArea();

        // The title texture is centered on the panel and straddles its top edge, 30*rel above and
        // below.
        GUI.DrawTexture(new Rect(middleW - 120*rel, panelTop - 30*rel, 240*rel, 60*rel), boxTitle);

        

		// Title priority: time ran out, then victory, then defeat outside survival, and victory
		// for any survival result.
		if (timeEnd) {
			GUI.Label(new Rect(middleW, panelTop - 8*rel, 0, 0), Loc.text("timeEnd"), customSkin.customStyles[ MainMenu.LABEL_STYLE_TITLE_BOX ]);
		} else if (menuVictory) {
            GUI.Label(new Rect(middleW, panelTop - 8*rel, 0, 0), Loc.text("victory"), customSkin.customStyles[ MainMenu.LABEL_STYLE_TITLE_BOX ]);

            // scoreSent limits reporting to one successful attempt per menu; an unauthenticated
            // user is retried on later draws.
            if(!scoreSent && Social.localUser.authenticated) {
                scoreSent = true;
                Social.ReportScore(score.score, playerControl.scoreTable, (bool success) => {
		    	
		        });
            }
		} else if(!playerControl.survivalMode) {
			GUI.Label(new Rect(middleW, panelTop - 8*rel, 0, 0), Loc.text("defeat"), customSkin.customStyles[ MainMenu.LABEL_STYLE_TITLE_BOX ]);
		} else {
			GUI.Label(new Rect(middleW, panelTop - 8*rel, 0, 0), Loc.text("victory"), customSkin.customStyles[ MainMenu.LABEL_STYLE_TITLE_BOX ]);
            // Survival scores are reported from every scene except scene 1.
            if(!scoreSent && Social.localUser.authenticated && Application.loadedLevel != 1) {
                scoreSent = true;
                Social.ReportScore(score.score, playerControl.scoreTable, (bool success) => {
		    	
		        });
            }
		}

        // Plays winClip, or looseClip on a defeat, at most once after the clip started in Awake
        // has finished.
        if(!soundOff && !audio.isPlaying && !endGamePlayed) {
            endGamePlayed = true;
            audio.clip = (menuVictory || playerControl.survivalMode) ? winClip : looseClip;
            audio.Play();
        }

        // A 51*rel square centered on the panel's top-right corner; the invisible button on the
        // same rect goes to scene 0.
        Rect btn = new Rect( (panelLeft + panelWidth - 25.5f*rel), panelTop - 25.5f*rel, 51.0f*rel, 51.0f*rel);
        GUI.DrawTexture(btn, boxClose);
        if(GUI.Button(btn, string.Empty, new GUIStyle())) {
            loadLevel(0);
        }
    }

    private const string TWITTER_ADDRESS = "http://twitter.com/intent/tweet";
    private const string TWEET_LANGUAGE  = "en";

	/// <summary>
	/// Marks the cached ad as ready so the next first OnGUI with triggerMenu can show it.
	/// </summary>
	public void onAdCached(){
        adReady = true;

        Debug.Log("cached " + adReady);
    }

    /// <summary>
    /// Called when the ad closes, letting OnGUI draw the panel again.
    /// </summary>
    public void onAdClosed(){
        visibleAd = false; 
    }

    /// <summary>
    /// Mirrors the Leadbolt subscriptions made in Awake, so a destroyed menu is not called after a
    /// scene change.
    /// </summary>
    void OnDestroy() {
        AdControllerLB.onAdCachedEvent -= onAdCached;
        AdControllerLB.onAdClosedEvent -= onAdClosed;
    }

    public ChartboostExample cb;
}
