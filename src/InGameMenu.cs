/*
 * Runs the in-game pause menu: Escape toggles it, and OnGUI draws it with immediate-mode GUI,
 * scaled from an 800-pixel reference width. The shared spawnedEnemies counter lives here for
 * enemies to number themselves. Touch drags with flick inertia scroll a position while in the
 * level-end state. EndLevelMenu flags block pausing, and EndLevelMenu also loads the main menu.
 */
using UnityEngine;
using AssemblyCSharp;

public class InGameMenu : MonoBehaviour
{
    musicOff musicOff;

    private int currentMenu;

    /// <summary>
    /// Menu states held in currentMenu; 0 means no menu.
    /// </summary>
    private int DRAW_PAUSE = 1;
	
	private int DRAW_LEVEL_END = 2;

    private float panelTopPadding;
    private float panelWidth = 350.0f;

    public float panelLoadingHeight;
    public float panelAchievementsPadding;
    private float panelHeight = 200.0f;
    public float refWidth = 800f;
    public float minMultiply = 0.5f;
    private float maxMultiply = 2f;
    private float rel = 1f;

    /// <summary>
    /// Each Enemy raises this in Awake and uses the new value as its id.
    /// </summary>
    public int spawnedEnemies = 0;

    private float middleW;
    private float middleH;
    private float panelLeft;
    private float panelTop;

    public GUISkin customSkin;

    private Vector2 scrollPosition;
    private float inertiaDuration = 0.5f;
    private float scrollVelocity;
    private float timeTouchPhaseEnded;

    private float startScrollY = 0f;
    private float endScrollY = 0f;
    private float startTime = 0f;
    private float deltaTime = 0f;

    public Texture starCooper;
    public Texture starSilver;
	public Texture starGold;

    public Texture boxTitle;
    public Texture boxClose;

    public GameObject[] pickups;

    EndLevelMenu em;

    bool goToMenu = false;

    void Start()
    {
        em = GameObject.Find("EndLevel").GetComponent<EndLevelMenu>();
        musicOff = GameObject.Find("music").GetComponent<musicOff>();
		// The scale is clamped to [minMultiply, 2]: at 1280 wide it is 1.6, and at 320 wide 0.4 is
		// raised to 0.5.
		if (Screen.width != refWidth) {
			rel = Screen.width / refWidth;
			if (rel < minMultiply) {
				rel = minMultiply;
			}
            if (rel > maxMultiply) {
                rel = maxMultiply;
            }
		}
        panelWidth = panelWidth * rel;
        panelHeight = panelHeight * rel;

        // Font sizes and button sizes in the skin are scaled by the same factor as the panel.
        customSkin.customStyles[MainMenu.LABEL_STYLE_READY_DESCRIPTION].fontSize = (int)(16.0f*rel);
        customSkin.customStyles[MainMenu.LABEL_STYLE_TITLE_BOX].fontSize = (int)(18.0f * rel);
        customSkin.button.fontSize = (int)(16.0f * rel);
        customSkin.button.fixedWidth = 160f * rel;
        customSkin.button.fixedHeight = 37f * rel;
        customSkin.button.margin.top = (int)(15f * rel);
        customSkin.button.margin.bottom = (int)(15f * rel);
    }

    void Awake() {

    }

    void Update()
    {
        // Escape is ignored while an ad or the end menu is up. Pausing only changes state and
        // mutes music; the time scale is set to 0 by drawPause on the next GUI pass.
        if (!em.visibleAd && !em.triggerMenu && Input.GetKeyDown(KeyCode.Escape))
        {
            //  Pause
            if (currentMenu == DRAW_PAUSE) {
                currentMenu = 0;
                Time.timeScale = 1f;
                this.musicOff.turnOn();
            } else {
                currentMenu = DRAW_PAUSE;
                this.musicOff.turnOff();
            }
        }

        if (currentMenu == DRAW_LEVEL_END)
        {
            // When not exactly one finger is down, the last flick speed falls linearly to 0 over
            // inertiaDuration: 600 becomes 300 at 0.25 s. The return skips touch handling.
            if (Input.touchCount != 1 && scrollVelocity != 0.0f)
            {

                float t = (Time.time - timeTouchPhaseEnded) / inertiaDuration;

                float frameVelocity = Mathf.Lerp(scrollVelocity, 0, t);
                scrollPosition.y += frameVelocity * Time.deltaTime;

                if (t >= 1.0f)
                    scrollVelocity = 0.0f;

                return;
            }

            if (Input.touches.Length > 0)
            {
                Touch touch = Input.touches[0];

                if (touch.phase == TouchPhase.Began)
                {
                    scrollVelocity = 0.0f;
                    startScrollY = touch.position.y;
                    startTime = Time.time;
                } else if (touch.phase == TouchPhase.Moved) {
                    scrollPosition.y += touch.deltaPosition.y;
                } else if (touch.phase == TouchPhase.Ended) {
                    endScrollY = touch.position.y;
                    float diffY = (int)endScrollY - startScrollY;
                    deltaTime = Time.time - startTime;
                    // A flick counts when it covers at least 30 pixels and its speed is above 300
                    // pixels per second, e.g. 120 pixels in 0.2 s gives 600.
                    if (Mathf.Abs(diffY) >= 30f && deltaTime != 0f) {
                        int speedInertia = (int)(diffY / deltaTime);
                        if (Mathf.Abs(speedInertia) > 300)
                        {
                            scrollVelocity = speedInertia;
                        } 
                    }
                    timeTouchPhaseEnded = Time.time;
                }
            }
        }
    }

    void OnGUI()
    {
        // Screen sizes are integers, so this halves with integer division: 801 gives 400.
        middleW = Screen.width / 2;
        middleH = Screen.height / 2;
        panelLeft = middleW - panelWidth / 2;
        panelTop = middleH - panelHeight / 2;
        GUI.skin = customSkin;

        // After Menu is clicked, goToMenu hides the panel while the menu loads.
        if (currentMenu == DRAW_PAUSE && !goToMenu)
        {
            drawPause();
        }
    }

    private void drawPause()
    {
        if (!goToMenu)
        {
            // This runs on every GUI pass while paused, which keeps the game frozen until Continue
            // or the close button sets the scale back to 1.
            Time.timeScale = 0f;
        }

        // The extra 50 height leaves room for the buttons below the message.
        GUILayout.BeginArea(new Rect(panelLeft, panelTop, panelWidth, panelHeight + 50f), customSkin.customStyles[MainMenu.BOX_ACHIVE]);
        GUILayout.BeginVertical();
        GUILayout.BeginHorizontal(customSkin.customStyles[MainMenu.BOX_STYLE_IN]);
        GUILayout.Label(Loc.text("waitMsg"), customSkin.customStyles[MainMenu.LABEL_STYLE_READY_DESCRIPTION]);
        GUILayout.EndHorizontal();
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        GUILayout.BeginVertical();
        if (GUILayout.Button(Loc.text("continue")))
        {
            currentMenu = 0;
            Time.timeScale = 1f;
            this.musicOff.turnOn();
        }
        if (GUILayout.Button(Loc.text("inMenu")))
        {
            goToMenu = true;
            em.loadLevel(0);
        }
        GUILayout.EndVertical();
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        GUILayout.EndVertical();
        GUILayout.EndArea();

        // The title banner sits centred over the panel's top edge.
        GUI.DrawTexture(new Rect(middleW - 120f * rel, panelTop - 30f * rel, 240f * rel, 60f * rel), boxTitle);
        GUI.Label(new Rect(middleW, panelTop - 8f * rel, 0, 0), Loc.text("pause"), customSkin.customStyles[MainMenu.LABEL_STYLE_TITLE_BOX]);

        // The close button's 51-pixel square is centred on the panel's top-right corner, offset by
        // half its size.
        Rect rect = new Rect(panelLeft + panelWidth - 25.5f * rel, panelTop - 25.5f * rel, 51f * rel, 51f * rel);
        GUI.DrawTexture(rect, boxClose);
        // An empty style makes the button invisible, so only the close texture shows while clicks
        // still register.
        if (GUI.Button(rect, string.Empty, new GUIStyle()))
        {
            currentMenu = 0;
            Time.timeScale = 1f;
            this.musicOff.turnOn();
        }

    }
}
