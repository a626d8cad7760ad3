/*
 * Declares an empty Unity component with only a parameterless constructor.
 */
using UnityEngine;

public class CBEventListener : MonoBehaviour
{

	public CBEventListener ()
	{
	}
}
