using UnityEngine;

/// <summary>
/// The level's score: enemies add their points to score, and each frame it is written into this
/// object's GUIText, which ScoreShadow copies.
/// </summary>
public class Score : MonoBehaviour
{
	public int score = 0;

	void Update ()
	{
		guiText.text = score.ToString();
	}
}
