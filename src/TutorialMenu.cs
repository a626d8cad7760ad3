/*
 * Runs a seven-step tutorial, showing each tip in a centred panel that pauses the game.
 * currentMenu holds the current tip id, counting down from -1. Each dismissal goes through
 * goToNextTip, which also prepares the level for the next step. While no tip is shown, OnGUI waits
 * for that step's condition on the player's test flags or stats before revealing the next tip.
 * After the last tip, currentMenu becomes -8, which loads level 0. Start also scales the GUI skin
 * by screen width.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;

public class TutorialMenu : MonoBehaviour {

	/// <summary>
	/// Holds the id of the tip being shown or awaited. It moves from -1 down to -7, and -8 means
	/// the tutorial is finished.
	/// </summary>
	private int currentMenu;
	public Tip[] tips;
	public Texture[] textures;
	public float panelWidth;
	public float panelHeight;
	
	private float middleW;
	private float middleH;
	private float panelLeft;
	private float panelTop;

	public GUISkin customSkin;
	public Texture boxTitle;
	public Texture boxClose;
	
	private PlayerControl playerCtrl;
	private LayBombs layBombs;
	private Spawner spawner;
	
	/// <summary>
	/// Starts true so the first tip appears at once.
	/// </summary>
	private bool tipVisible = true;
	/// <summary>
	/// Lets only one delayed reveal be scheduled per tip, even though OnGUI starts tipWithDelay on
	/// every call while a condition holds.
	/// </summary>
	private bool needDelay = true;
	private EndLevelMenu em;
	
	public float refWidth = 800f;       ///< Ширина к которой масштабировать
	public float minMultiply = 0.5f;    ///< минимальный множитель масштабирования
	private float maxMultiply = 2f;    ///< максимальный множитель масштабирования
	


	private float rel = 1f;

    void Start () {
		em = GameObject.Find ("EndLevel").GetComponent<EndLevelMenu> ();
		int i = 0;
		// Ids -1 to -7 match the values that currentMenu steps through.
		tips = new Tip[7];
		tips [i++] = new Tip (-1, Loc.text ("tut1"), 0);
		tips [i++] = new Tip (-2, Loc.text ("tut2"), 0);
		tips [i++] = new Tip (-3, Loc.text ("tut3"), 0);
		tips [i++] = new Tip (-4, Loc.text ("tut4"), 1);
		tips [i++] = new Tip (-5, Loc.text ("tut5"), 3);
		tips [i++] = new Tip (-6, Loc.text ("tut6"), 0);
		tips [i++] = new Tip (-7, Loc.text ("tut7"), 0);

		currentMenu = tips[0].id;

		playerCtrl = GameObject.Find ("Zombie").GetComponent<PlayerControl> ();
		playerCtrl.achivs.canGetAchives = false;
		layBombs = GameObject.Find ("Zombie").GetComponent<LayBombs> ();
		
		spawner = GameObject.Find ("spawner").GetComponent<Spawner> ();
		
		// Bonus counts start at zero; goToNextTip grants two of each on reaching step -7.
		layBombs.bombCount = 0;
		layBombs.medicCount = 0;
		layBombs.speedCount = 0;

		// For example, width 1920 gives 2.4, clamped to 2. Width 320 gives 0.4, clamped to 0.5.
		if (Screen.width != refWidth) {
			rel = Screen.width / refWidth;
			Debug.Log("rel " + rel);
			if(rel < minMultiply) {
				rel = minMultiply;
			}
			if(rel > maxMultiply) {
				rel = maxMultiply;
			}
		}

		// Panel size is scaled once here, and OnGUI centres this scaled size every call.
		panelWidth = panelWidth * rel;
		panelHeight = panelHeight * rel;

		customSkin.customStyles[MainMenu.BOX_STYLE_IN_NEW].fixedWidth = 230 * rel;
		//Box
		customSkin.customStyles [MainMenu.LABEL_RATING].fontSize = (int)(16 * rel);
		customSkin.customStyles [MainMenu.LABEL_STYLE_COMPLETED].fontSize = (int)(14 * rel);
		customSkin.customStyles [MainMenu.LABEL_STYLE_READY_DESCRIPTION].fontSize = (int)(15 * rel);
		customSkin.customStyles [MainMenu.LABEL_STYLE_READY_TITLE].fontSize = (int)(16 * rel);
		customSkin.customStyles [MainMenu.LABEL_STYLE_READY_TITLE].fixedHeight = 45 * rel;
		//Box InNew
		customSkin.customStyles [MainMenu.LABEL_STYLE_READY_DESCRIPTION].fontSize = (int)(16 * rel);
		customSkin.button.fontSize = (int)(16 * rel);
		//Box Achive
		customSkin.customStyles [MainMenu.LABEL_STYLE_TITLE_BOX].fontSize = (int)(18 * rel);
		customSkin.customStyles [MainMenu.BOX_ACHIVE].padding.top = (int)(35 * rel);
		customSkin.customStyles [MainMenu.LABEL_STYLE_SHOP].fontSize = (int)(14 * rel);

		customSkin.customStyles [MainMenu.LABEL_STYLE_SHOP_BOLD].fontSize = (int)(16 * rel);

		customSkin.customStyles [MainMenu.SOCIAL_FACEBOOK].fixedWidth = 50 * rel;
		customSkin.customStyles [MainMenu.SOCIAL_FACEBOOK].fixedHeight = 50 * rel;
		customSkin.customStyles [MainMenu.SOCIAL_VK].fixedWidth = 50 * rel;
		customSkin.customStyles [MainMenu.SOCIAL_VK].fixedHeight = 50 * rel;
		customSkin.customStyles [MainMenu.SOCIAL_TWITTER].fixedWidth = 50 * rel;
		customSkin.customStyles [MainMenu.SOCIAL_TWITTER].fixedHeight = 50 * rel;

		customSkin.button.fontSize = (int)(16 * rel);
		customSkin.button.fixedWidth = 160 * rel;
		customSkin.button.fixedHeight = 37 * rel;
		customSkin.button.margin.top = (int)(10 * rel);
		customSkin.button.margin.bottom = (int)(10 * rel);
		customSkin.button.margin.left = (int)(15 * rel);
		customSkin.button.margin.right = (int)(15 * rel);
	}
	
	void Update () {
	
	}
	
	void OnGUI() {

		middleW = Screen.width/2;
		middleH = Screen.height/2;

		panelLeft = middleW - panelWidth/2;
		panelTop = middleH - panelHeight/2;

		GUI.skin = customSkin;

		// Tips -2 and -3 follow at once. Tip -4 needs at least three test fires plus a jump or
		// walk. Tips -5 to -7 need kill or bonus stats, then a one-second delay.
		if(!tipVisible) {
			if(currentMenu == -1 
			   || currentMenu == -2 
			   || currentMenu == -3) {
				tipVisible = true;
			} else if(currentMenu == -4 && playerCtrl.testFire >= 3 
			          && (playerCtrl.testJump || playerCtrl.testWalk)) {
				tipVisible = true;
			} else if(currentMenu == -5 && playerCtrl.achivs.currentPlayerStats[Achive.TYPE_KILL_WORKER] > 0) {
				StartCoroutine(tipWithDelay());
			} else if(currentMenu == -6 && playerCtrl.achivs.currentPlayerStats[Achive.TYPE_KILL_BOSS] > 0) {
				StartCoroutine(tipWithDelay());
			} else if(currentMenu == -7 
			          && playerCtrl.achivs.currentPlayerStats[Achive.TYPE_BONUS_BOMB] > 1 
			          && playerCtrl.achivs.currentPlayerStats[Achive.TYPE_BONUS_MEDIC] > 1 
			          && playerCtrl.achivs.currentPlayerStats[Achive.TYPE_BONUS_SPEED] > 1) {
				StartCoroutine(tipWithDelay());
			}else if(currentMenu == -8) {
				Application.LoadLevel(0);
			}
		}
		// Resetting needDelay while a tip is drawn allows one delayed reveal for the following
		// step.
		if(currentMenu < 0 && tipVisible) {
			needDelay = true;
			drawTip();
		}
	}
	
	private void drawTip() {
		// While the end-level fade runs, nothing is drawn and the time scale is left alone.
		if(!em.makeFade) {
			// Pausing holds until goToNextTip sets the time scale back to 1.
			Time.timeScale = 0;
			GUILayout.BeginArea(new Rect(panelLeft, panelTop, panelWidth, panelHeight), customSkin.customStyles[MainMenu.BOX_TUTORIAL]);
			GUILayout.BeginVertical();

			GUILayout.BeginHorizontal();
			// Stays 0 if no tip matches currentMenu, so the first texture is drawn.
			int textureId = 0;
			foreach(Tip tip in tips) {
				if(tip.id == currentMenu) {
					textureId = tip.textureId;
					GUILayout.Label(tip.text, customSkin.customStyles[MainMenu.LABEL_STYLE_READY_DESCRIPTION]);
				}
			}
			GUILayout.EndHorizontal();

			if (GUILayout.Button(Loc.text("continue"))) {

				goToNextTip();
			}
			GUILayout.EndVertical();
			GUILayout.EndArea();
			
			// Draws a 150-pixel icon centred on the panel's left edge at mid-screen height.
			GUI.DrawTexture(new Rect(panelLeft - 75, middleH - 75, 150, 150), textures[textureId]);

			// The close icon overlaps the panel's top-right corner. An unstyled button over it
			// acts the same as Continue.
			Rect closeRect = new Rect(panelLeft + panelWidth - 28f,panelTop - 25f,51,51);
			GUI.DrawTexture(closeRect, boxClose);
			
			if(GUI.Button(closeRect, string.Empty, new GUIStyle())) {
				
				goToNextTip();
			}
			
		}
	}
	
	/// <summary>
	/// Moving to -5 or -6 spawns a single enemy after two seconds. Moving to -7 grants bonuses and
	/// restarts the spawner with delay 0 and time 2.
	/// </summary>
	private void goToNextTip() {
		currentMenu --;
		Debug.Log( "next " + currentMenu);
		tipVisible = false;
		Time.timeScale = 1;
		if(currentMenu == -5) {
			StartCoroutine(spawnWithDelay (0));
		} else if(currentMenu == -6) {
			StartCoroutine(spawnWithDelay (2));
		} else if(currentMenu == -7) {
			layBombs.bombCount = 2;
			layBombs.medicCount = 2;
			layBombs.speedCount = 2;
			spawner.setSpawnDelay(0);
			spawner.setSpawnTime(2);
			spawner.restart();
		}
	}
	
	private IEnumerator spawnWithDelay(int index) {
		// WaitForSeconds uses scaled time, which runs here because goToNextTip has already
		// restored the time scale to 1.
		yield return new WaitForSeconds(2);
		spawner.SpawnSingle(index);
	}
	
	/// <summary>
	/// Only the first call after needDelay is set waits one second and shows the tip. Later calls
	/// exit at once.
	/// </summary>
	private IEnumerator tipWithDelay() {
		if(needDelay) {
			needDelay = false;
			yield return new WaitForSeconds(1);
			tipVisible = true;
		}
	}
}
