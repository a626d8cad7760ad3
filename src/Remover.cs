/*
 * When the player enters this trigger, turns off camera following, hides an active health bar and
 * destroys the player four seconds later.
 */
using UnityEngine;

public class Remover : MonoBehaviour {

	public GameObject splash;

	void OnTriggerEnter2D (Collider2D col)
	{
			if (col.gameObject.tag == "Player")	{
				
				GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<FollowPlayer> ().enabled = false;
				
				
				if (GameObject.FindGameObjectWithTag ("HealthBar") != null && GameObject.FindGameObjectWithTag ("HealthBar").activeSelf) {
					
					GameObject.FindGameObjectWithTag ("HealthBar").SetActive (false);
				}
				
				Destroy (col.gameObject, 4f);
			}
	}
}
