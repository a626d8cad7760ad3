using UnityEngine;

/// <summary>
/// Both lifecycle hooks are empty.
/// </summary>
public class PickupSpawner : MonoBehaviour {


	// Use this for initialization
	void Awake () {
	
	}
	
	void Start () {
	
	}
}
