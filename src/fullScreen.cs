/*
 * Stretches the attached GUI texture to the screen's width and height once at start, keeping its
 * current inset offset.
 */
using UnityEngine;

public class fullScreen : MonoBehaviour {
	
	void Start () {
		guiTexture.pixelInset = new Rect(guiTexture.pixelInset.x,guiTexture.pixelInset.y,Screen.width,Screen.height);
	}
	
	void Update () {
	
	}
}
