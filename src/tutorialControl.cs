/*
 * Shows a control tip for the current control scheme and hides the control UI while the tip is up.
 * PlayerPrefs "ControlCurrent" picks the tip: a value of 2 shows jt, and other values show bt.
 * Setting "tipButtons" or "tipJoystick" to 4 marks that tip as already shown. Start must run
 * before toggleControls or initTip, because both use the objects it looks up.
 */
using UnityEngine;

public class tutorialControl : MonoBehaviour
{
	private bool tipVisible; 	// Is the tip currently visible?
	private GameObject ui;
	public GameObject tut;
	public GameObject bt;
	public GameObject jt;
	private SelectControlType sct;
	private GUITexture toggleCtrls;

	void Start()
	{
		ui = GameObject.Find("ui_controls");
		sct = gameObject.GetComponent<SelectControlType>();
		toggleCtrls = GameObject.Find("toggleControls").guiTexture;
	}
	public void toggleControls()
	{
		// Flips the scheme so that 0 or 1 becomes 2 and anything else becomes 1, then forces the
		// tip for the new scheme.
		if(PlayerPrefs.GetInt("ControlCurrent") == 0 || PlayerPrefs.GetInt("ControlCurrent") == 1)
		{
			PlayerPrefs.SetInt("ControlCurrent",2);
		}
		else
		{	
			PlayerPrefs.SetInt("ControlCurrent",1);
		}
		sct.initControls();
		initTip(true);
	}
	
	public void initTip(bool force){
		// Shows the tip when forced or when the current scheme's flag isn't 4 yet. For example,
		// scheme 1 with tipButtons at 4 and no force skips to the else branch.
		if((force || PlayerPrefs.GetInt("tipButtons") != 4) && PlayerPrefs.GetInt("ControlCurrent") != 2
		   || (force || PlayerPrefs.GetInt("tipJoystick") != 4) && PlayerPrefs.GetInt("ControlCurrent") == 2)
		{
			ui.SetActive(false);
			tipVisible = true;
			tut.SetActive(true);
			if(PlayerPrefs.GetInt("ControlCurrent") == 0 || PlayerPrefs.GetInt("ControlCurrent") == 1)
			{
				// Turns a 0 into 1 and records the buttons tip as shown.
				PlayerPrefs.SetInt("ControlCurrent",1);
				PlayerPrefs.SetInt("tipButtons" , 4);
				bt.SetActive(true);
				jt.SetActive(false);
			}
			else if(PlayerPrefs.GetInt("ControlCurrent") == 2)
			{
				PlayerPrefs.SetInt("ControlCurrent",2);
				PlayerPrefs.SetInt("tipJoystick" , 4);
				bt.SetActive(false);
				jt.SetActive(true);
			}
		}
		else
		{
			tut.SetActive(false);
			ui.SetActive(true);
		}
	}
	
	void Update()
	{
		if(tipVisible)
		{
			// This is set every frame while the tip is visible, and it returns to 1 only when the
			// tip is dismissed.
			Time.timeScale = 0;
			// A finished first touch or a mouse release dismisses the tip, but not when it lands
			// on the toggle-controls texture.
			if (Input.touches.Length > 0 && Input.GetTouch(0).phase == TouchPhase.Ended
			    && !toggleCtrls.HitTest(Input.GetTouch(0).position)
			    || Input.GetMouseButtonUp(0) && !toggleCtrls.HitTest(Input.mousePosition))
			{
				Time.timeScale = 1;
				tipVisible = false;
				tut.SetActive(false);
				ui.SetActive(true);
			}
		}
	}
}
