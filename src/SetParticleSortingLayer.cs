/*
 * Puts this particle system's renderer on the configured sorting layer at start.
 */
using UnityEngine;

public class SetParticleSortingLayer : MonoBehaviour {

	public string sortingLayerName;
	
	void Start () {
		particleSystem.renderer.sortingLayerName=sortingLayerName;
	}
}
