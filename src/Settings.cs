/*
 * Holds a level id; its Awake and Update are empty.
 */
using UnityEngine;

public class Settings : MonoBehaviour {

	public int levelId;
	
	void Awake () {
	}
	
	void Update () {
	}
}
