/*
 * Runs the settings, purchase and leaderboard buttons, picked by the GameObject's name. Start
 * finds the optional MainMenu and EndLevelMenu and sets the toggle textures (on or off) from
 * PlayerPrefs. Each frame, Update first gives press feedback. Stretch buttons grow by 20%, but
 * only after their MenuButton has finished sliding and the resting inset is recorded; other
 * buttons swap to the hover texture. Then, unless the end-level ad is visible, a release over the
 * button runs the action for its name.
 */
using UnityEngine;
using Soomla;
using Soomla.ShopAssets;

public class MenuButtonClick : MonoBehaviour
{
		MainMenu menu;
		public bool stretch = false;
		public bool stretchTopLeft = false;
		public Texture hover;
		public Texture off, on;
		Texture tex;
		float width;
		float height;
		float x;
		float y;
		public MenuButton mb;
		bool local_inited = false;
		public CBUIManager cb;
		tutorialControl tc;
		EndLevelMenu em;
		// Use this for initialization
		void Start ()
		{
				// MainMenu is optional here, so menu stays null in scenes without it.
				if(GameObject.Find("MainMenu")){
				    menu = GameObject.Find ("MainMenu").GetComponent<MainMenu> ();
				}
				// The starting texture, restored when a press ends on non-stretch buttons.
				tex = guiTexture.texture;
				if (gameObject.name == "toggleControls") {
						
						if(GameObject.Find("EndLevel")){
						    em = GameObject.Find ("EndLevel").GetComponent<EndLevelMenu> ();
						}
						tc = GameObject.Find ("Mobile Dual Stick Control Rig").GetComponent<tutorialControl> ();
						// ControlCurrent 0 or 1 shows on and any other value shows off; a missing
						// key reads as 0.
						if (PlayerPrefs.GetInt ("ControlCurrent") == 0 || PlayerPrefs.GetInt ("ControlCurrent") == 1) {
								guiTexture.texture = on;
						} else {
								guiTexture.texture = off;
						}
				} else if (gameObject.name == "musicToggle") {
						if (PlayerPrefs.GetInt ("musicOff") == 1) {
								guiTexture.texture = off;
						} else {
								guiTexture.texture = on;
						}		
				} else if (gameObject.name == "soundToggle") {
						if (PlayerPrefs.GetInt ("soundOff") == 1) {
								guiTexture.texture = off;
						} else {
								guiTexture.texture = on;
						}
			    }
				
		}

		// Update is called once per frame
		void Update ()
		{
				
				// Records the resting inset once, after the MenuButton slide has finished or when
				// it never slides; until then stretch buttons ignore presses.
				if(stretch && mb){
				    
					if (mb.inited || !mb.moveIn) {
							if (local_inited == false) {
									local_inited = true;
									width = guiTexture.pixelInset.width;
									height = guiTexture.pixelInset.height;
									x = guiTexture.pixelInset.x;
									y = guiTexture.pixelInset.y;
							}
					}
				}



				if (local_inited || !stretch) { //only if this button is not moving
					
						// mouse on button
						if (
						(Input.touches.Length > 0 &&
						 (Input.GetTouch (0).phase == TouchPhase.Began || Input.GetTouch (0).phase == TouchPhase.Stationary) &&
						 GetComponent<GUITexture>().HitTest (Input.GetTouch (0).position)) ||
						                Input.GetMouseButton (0) &&
						                GetComponent<GUITexture>().HitTest(Input.mousePosition)) {
								
								if (stretch) {
										if (stretchTopLeft) {
												// Keeps the right edge and y fixed: x 10, width 100
												// becomes x -10, width 120, so the right edge stays
												// at 110.
												guiTexture.pixelInset = new Rect
												(
												x - (width * 0.2f),
												y,
												width * 1.2f,
												height * 1.2f
														);
										} else {
												// Keeps the centre fixed: x 10, y 20, size 100×50
												// becomes x 0, y 15, size 120×60, centre (60, 45)
												// both times.
												guiTexture.pixelInset = new Rect
												(
												x - (width * 0.2f) / 2f,
												y - (height * 0.2f) / 2f,
												width * 1.2f,
												height * 1.2f
														);
										}
								} else if (hover) {
										guiTexture.texture = hover;
								}
						} else {
								if (stretch) {
										
										// Restores the recorded rect every frame the button is not
										// pressed.
										guiTexture.pixelInset = new Rect
										(
										x,
										y,
										width,
										height
												);
								} else if (tex) {
										guiTexture.texture = tex;
								}
				
						}
				}

				// em is null outside the end-level screen; while its ad is visible, releases do
				// nothing.
				if (em == null || !em.visibleAd) {
						if (
						(Input.touches.Length > 0 &&
						 (Input.GetTouch (0).phase == TouchPhase.Ended) &&
						 GetComponent<GUITexture>().HitTest (Input.GetTouch (0).position)) ||
						                Input.GetMouseButtonUp (0) &&
						                GetComponent<GUITexture>().HitTest(Input.mousePosition)) {
								
								if (gameObject.name == "toggleControls") {
										// toggleControls runs first, then the texture follows the
										// ControlCurrent value it leaves behind.
										tc.toggleControls ();
										if (PlayerPrefs.GetInt ("ControlCurrent") == 0 || PlayerPrefs.GetInt ("ControlCurrent") == 1) {
												guiTexture.texture = on;
										} else {
												guiTexture.texture = off;
										}
								} else if (gameObject.name == "removeAds") {
										// Buys the pro-version item through the store inventory by
										// its item id.
										StoreInventory.BuyItem(ShopAssets.ITEM_PRO_VERSION.ItemId);
									   
										Debug.Log("remove_ads");
								} else if (gameObject.name == "Top") {
										showTop ();
								} else if (gameObject.name == "soundToggle") {
										
										// Shows on when sound is turned back on; unlike
										// MenuBtnClick, off uses the separate off texture.
										if (PlayerPrefs.GetInt ("soundOff") == 1) {
												guiTexture.texture = on;
												PlayerPrefs.SetInt ("soundOff", 0);
										} else {
												guiTexture.texture = off;
												PlayerPrefs.SetInt ("soundOff", 1);
										}
								} else if (gameObject.name == "musicToggle") {
										
										if (PlayerPrefs.GetInt ("musicOff") == 1) {
												guiTexture.texture = on;
												PlayerPrefs.SetInt ("musicOff", 0);
										} else {
												guiTexture.texture = off;
												PlayerPrefs.SetInt ("musicOff", 1);
										}
										// Called after musicOff has been written.
										menu.toggleSound ();
								}
							
						}
				}

		}

		/// <summary>
		/// When not signed in, the leaderboard opens only after sign-in succeeds, which also stores
		/// signin_on_login as 1; a failed sign-in does nothing.
		/// </summary>
		void showTop ()
		{
				if (!Social.localUser.authenticated) {
						Social.localUser.Authenticate ((bool success) => {
								if (success) {
										PlayerPrefs.SetInt ("signin_on_login", 1);
										Social.ShowLeaderboardUI ();
								}
						});
				} else {
						Social.ShowLeaderboardUI ();
				}

		}
}
