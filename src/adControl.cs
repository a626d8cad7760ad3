using UnityEngine;

public class adControl : MonoBehaviour {
	
	
	
	// Update is called once per frame
	void Update () {
	
	}
}
