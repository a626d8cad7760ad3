/*
 * Turns a GUITexture into a main-menu button. Each frame it reads the first touch or the left
 * mouse button and tracks whether a press is over the button. On release over the button it acts
 * according to menuType, then sets the found MainMenu's currentMenu to menuType. Types 21 and 22
 * are sound and music toggles whose texture follows the PlayerPrefs flags, with hoverTex meaning
 * off. Every other type swaps between normalTex and hoverTex while pressed.
 */
using UnityEngine;

public class MenuBtnClick : MonoBehaviour
{
		public Texture2D normalTex;
		public Texture2D hoverTex;
		bool clicked = false;
		bool state = false;
		MainMenu menu;
		public int menuType = 0;
		public ChartboostExample cbm; 
		// Use this for initialization
		void Start ()
		{
				// Needs a scene object named MainMenu with a MainMenu component, because every
				// release uses menu.
				menu = GameObject.Find ("MainMenu").GetComponent<MainMenu> ();
				// PlayerPrefs.GetInt returns 0 for a missing key, so on a fresh install both
				// toggles start with normalTex (on).
				if (menuType == 21) {
						if(PlayerPrefs.GetInt("soundOff")==1) {
							guiTexture.texture = hoverTex;
						} else {
							guiTexture.texture = normalTex;
						}
				} else if (menuType == 22) {
						if (PlayerPrefs.GetInt ("musicOff") == 1) {
								guiTexture.texture = hoverTex;
						} else {
								guiTexture.texture = normalTex;
						}
				}

				
		}
	
		// Update is called once per frame
		void Update ()
		{
				// && binds tighter than ||, so this reads as (touch pressed over the button) or
				// (mouse held over the button); a Moved touch counts as neither.
				if (
			           (Input.touches.Length > 0 &&
                       (Input.GetTouch (0).phase == TouchPhase.Began || Input.GetTouch (0).phase == TouchPhase.Stationary) &&
                       GetComponent<GUITexture>().HitTest (Input.GetTouch (0).position)) ||
                       Input.GetMouseButton (0) &&
                       GetComponent<GUITexture>().HitTest(Input.mousePosition)) {
						clicked =  true;
				}
				
				// A press held outside the button clears clicked, so sliding off the button drops
				// the hover look.
				if ((Input.touches.Length > 0 &&
				    (Input.GetTouch (0).phase == TouchPhase.Began || Input.GetTouch (0).phase == TouchPhase.Stationary) &&
				    !GetComponent<GUITexture>().HitTest (Input.GetTouch (0).position)) ||
				Input.GetMouseButton (0) &&
				    !GetComponent<GUITexture>().HitTest(Input.mousePosition)) {
						clicked =  false;
				}
		
				
				// on up (click)
				if((                Input.touches.Length > 0 &&
				                    (Input.GetTouch(0).phase == TouchPhase.Ended) &&
				                    GetComponent<GUITexture>().HitTest(Input.GetTouch(0).position)) ||
				   Input.GetMouseButtonUp(0) &&
				   GetComponent<GUITexture>().HitTest(Input.mousePosition)){
						// Release over the button: the first touch Ended inside it or the left
						// mouse came up inside it.
						Debug.Log("clicked");
						
						clicked =  false;

						// Opening the levels or achievements list resets its scroll so it starts
						// at the top.
						if (menuType == menu.DRAW_LEVELS) {
								menu.scrollPosition = Vector2.zero;
								menu.scrollVelocity = 0;

						} else if (menuType == menu.DRAW_ACHIEVEMENTS) {
								menu.scrollPosition = Vector2.zero;
								menu.scrollVelocity = 0;

						} else if (menuType == 10) {
								cbm.showMoreApps();
								
						} else if (menuType == 21) {
								// Flips the stored flag and shows the new state, for example
								// soundOff 0 becomes 1 and hoverTex is shown.
								if(PlayerPrefs.GetInt("soundOff")==1){
								    guiTexture.texture = normalTex;
									PlayerPrefs.SetInt("soundOff", 0);
								} else {
									guiTexture.texture = hoverTex;
									PlayerPrefs.SetInt("soundOff", 1);
								}
								
						} else if (menuType == 22) {
					
								if (PlayerPrefs.GetInt ("musicOff") == 1) {
										guiTexture.texture = normalTex;
										PlayerPrefs.SetInt ("musicOff", 0);
								} else {
										guiTexture.texture = hoverTex;
										PlayerPrefs.SetInt ("musicOff", 1);
								}
								// Called after musicOff has been written.
								menu.toggleSound ();
						} else if (menuType == 555) {
								// The sign-in callback may run in a later frame; it updates the
								// btnLogin label and signin_on_login to match the result.
								if (Social.localUser.authenticated) {
										((GooglePlayGames.PlayGamesPlatform)Social.Active).SignOut ();
										GameObject.Find ("btnLogin").guiText.text = "Sign in";
										PlayerPrefs.SetInt ("signin_on_login", 0);
								} else {
										// sign in
										Social.localUser.Authenticate ((bool success) => {
												if (success) {
														PlayerPrefs.SetInt ("signin_on_login", 1);
														GameObject.Find ("btnLogin").guiText.text = "Sign out";
												} else {
														GameObject.Find ("btnLogin").guiText.text = "Sign in";
														PlayerPrefs.SetInt ("signin_on_login", 0);
														
												}
										});
								}
						}
						
						
						// Runs for every type, toggles and sign-in included.
						menu.currentMenu = menuType;
				}


				// Toggles are skipped so their texture keeps showing the stored flag; other
				// buttons change texture only when clicked changes.
				if (clicked != state && menuType != 21 && menuType != 22) {
						state = clicked;
						
						if (clicked) {
								guiTexture.texture = hoverTex;
				
						} else { 
								guiTexture.texture = normalTex;
				
						}
				}
		}
}
