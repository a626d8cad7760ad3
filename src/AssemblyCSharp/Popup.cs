/*
 * Draws a dropdown: an invisible button toggles showList and a label draws buttonContent over it.
 * While the list is open, a one-column SelectionGrid below the button writes the clicked index
 * into listEntry. Choosing entry 0 does not count as a choice and leaves the list open. Any
 * nonzero entry closes the list and makes the call return true.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class Popup {
		
		static int popupListHash = "PopupList".GetHashCode();
		
		public static bool List (Rect position, ref bool showList, ref int listEntry, GUIContent buttonContent, GUIContent[] listContent, GUIStyle listStyle) {
			return List (position, ref showList, ref listEntry, buttonContent, listContent, "button", "box", listStyle);
		}
		
		public static bool List (Rect position, ref bool showList, ref int listEntry, GUIContent buttonContent, GUIContent[] listContent, GUIStyle buttonStyle, GUIStyle boxStyle, GUIStyle listStyle) {
			
			bool done = false;
			if (GUI.Button (position, string.Empty, new GUIStyle()))
			{
				showList = !showList;
			}
			
			GUI.Label (position, buttonContent, buttonStyle);

			if (showList)
			{
				// The list starts 2 pixels below the button, and its height is the first entry's
				// height times the entry count, so listContent must not be empty while the list is
				// shown.
				Rect listRect = new Rect(position.x, position.y+position.height+2,
				                         position.width, 
				                         listStyle.CalcHeight(listContent[0], 1.0f) * listContent.Length);
				
				GUI.Box(listRect, string.Empty, boxStyle);
				listEntry= GUI.SelectionGrid (listRect, listEntry, listContent, 1, listStyle);
				
				if (listEntry!=0) {
					done=true;
				}
			}
			
			if (done)
			{
				showList = false;
			}
			
			return done;
		}
		
	}

}
