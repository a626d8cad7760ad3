using UnityEngine;

/// <summary>
/// No per-frame behaviour.
/// </summary>
public class Pauser : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		
	}
	
}
