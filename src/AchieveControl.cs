/*
 * Declares a Unity component that has no fields or methods of its own.
 */
using UnityEngine;




public class AchieveControl : MonoBehaviour
{
	
	
	
	
	
}
