/*
 * Copies another GUIText's text every frame, sitting 0.005 lower at z minus one.
 */
using UnityEngine;

public class ScoreShadow : MonoBehaviour {

	public GameObject guiCopy;

	void Awake(){
		transform.position = new Vector3 (guiCopy.transform.position.x, guiCopy.transform.position.y-0.005f, guiCopy.transform.position.z-1);
	}

	void Update() {
		guiText.text=guiCopy.guiText.text;
	}
}
