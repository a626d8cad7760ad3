/*
 * While the main menu is visible, shows a language dropdown whose size follows the screen width,
 * labelled with the stored language. Picking a nonzero entry saves its index in PlayerPrefs,
 * reloads the language file through Loc and reloads scene 0.
 */
using UnityEngine;
using AssemblyCSharp;

public class PopupExample : MonoBehaviour {
	
	bool showList = false;
	int listEntry = 0;
	
	public float refWidth = 800;
	public float minMultiply = 0.5f;
	private float maxMultiply = 2;
	private float rel=1;
	
	GUIContent[] list;
	GUIStyle listStyle;
	
	int selectedLangId=0;
	
	MainMenu menu;
	
	string selectedLang="English";
	
	void Start(){
		// rel is the screen width divided by refWidth, clamped to minMultiply..2; e.g. 1920 / 800
		// = 2.4, clamped to 2, so the 155-wide button becomes 310.
		if (Screen.width !=refWidth){
			rel=Screen.width/refWidth;
			Debug.Log ("rel "+rel);
			if (rel<minMultiply){
				rel=minMultiply;
			}
			if (rel>maxMultiply){
				rel=maxMultiply;
			}
		}

		menu = GameObject.Find ("MainMenu").GetComponent<MainMenu> ();
		list = new GUIContent[7];
		
		list [0] = new GUIContent ("Select");
		list [1] = new GUIContent ("English");
		list [2] = new GUIContent ("Українська");
		list [3] = new GUIContent ("Deutsch");
		list [4] = new GUIContent ("Español");
		list [5] = new GUIContent ("Português");
		list [6] = new GUIContent ("Русский");
		
		// PlayerPrefs returns 0 (the Select entry) when nothing is saved; a stored value outside
		// 0–6 would fail the lookup below.
		selectedLangId = PlayerPrefs.GetInt ("selectedLangId1");
		selectedLang = list [selectedLangId].text;
		
		listStyle = new GUIStyle ();
		listStyle.normal.textColor = Color.white;
		// This 2×2 white texture becomes the background of hovered entries.
		var tex = new Texture2D (2, 2);
		tex.SetPixels (new Color[] { Color.white, Color.white, Color.white, Color.white });
		tex.Apply ();
		
		listStyle.hover.background = tex;
		listStyle.onHover.background = tex;
		
		listStyle.padding.right = listStyle.padding.bottom = listStyle.padding.top = listStyle.padding.left = 4;
	}
	
	void OnGUI () {
		if (menu.menuVisible) {
			if (Popup.List (new Rect (10*rel, 10*rel, 155*rel, 36*rel), ref showList, ref listEntry, new GUIContent ("Language: " + selectedLang), list, listStyle)) {
				selectedLangId=listEntry;
				selectedLang=list [listEntry].text;
				PlayerPrefs.SetInt ("selectedLangId1", selectedLangId);
				AssemblyCSharp.Loc.loadLangFile ();
				Application.LoadLevel (0);
			}		
		}
	}
}
