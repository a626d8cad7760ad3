/*
 * Shows an mm:ss clock in this GUIText: elapsed time when the player's timeLimit is 0, otherwise
 * the time left. dif counts from 1 second. Once dif reaches a positive limit, NoTime runs once: it
 * stops the controls and, 1.5 s later, reports a level victory with timeLimit and opens the end
 * menu as a victory.
 */
using System.Collections;
using UnityEngine;

public class Timer : MonoBehaviour {

	public float time;
	private  PlayerControl playerControl;
	private EndLevelMenu endMenu;
	public float dif;
	private bool once=false;

	void Awake(){
		time=Time.time;
		playerControl = GameObject.FindGameObjectWithTag ("Player").GetComponent<PlayerControl>();
		endMenu = GameObject.Find ("EndLevel").GetComponent<EndLevelMenu> ();
	}
	
	void Update () {
		dif = (Time.time-time)+1;
		if (playerControl.timeLimit>0 && dif >= playerControl.timeLimit && once == false) {
			once=true;
			StartCoroutine("NoTime");
		}

		int min=0;
		int sec=0;
		if (playerControl.timeLimit==0){
			min = ((int)dif)/60;
			sec = ((int)dif) % 60;
		} else {
			// Example: a timeLimit of 90 and a dif of 30 give d = 61, shown as 01:01.
			float d=playerControl.timeLimit-dif+1;
			if (d<0){
				d=0;
			}
			min = ((int)d)/60;
			sec = ((int)d) % 60;
		}
		string minuteStr = min.ToString (); 
		string secondStr = sec.ToString(); 
		
		// Zero-pads both parts to two digits; minutes above 99 show three digits.
		if (min < 10)	{
			minuteStr = "0" + minuteStr;
		}
		if (sec < 10)	{
			secondStr = "0" + secondStr;
		}

		guiText.text = minuteStr + ":" + secondStr;
	}

	IEnumerator NoTime(){
		Vector3 pos = endMenu.over.gameObject.transform.position;
		pos.x = endMenu.cam.transform.position.x;
		pos.y = endMenu.cam.transform.position.y;
		endMenu.over.transform.position = pos;
		
		endMenu.over.GetComponent<ParticleSystem>().Play();
		
		playerControl.stopControls = true;
		
		yield return new WaitForSeconds(1.5f);
		
			playerControl.levelVictory((int) playerControl.timeLimit);

		endMenu.triggerMenu = true;
		endMenu.menuVictory = true;
	}
}
