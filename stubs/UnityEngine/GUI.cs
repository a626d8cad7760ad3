// Stand-in for Unity's immediate GUI (GUI, GUILayout, skins and styles): no layout or drawing;
// each pass records what it draws, in order, and answers the clicks that Host queued.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIStyleState
	{
		public Color textColor;
		public Texture2D background;
	}

	public class RectOffset
	{
		public int left, right, top, bottom;
	}

	public class GUIStyle
	{
		public string name = "";
		public int fontSize;
		public float fixedWidth, fixedHeight;
		public RectOffset margin = new RectOffset();
		public RectOffset padding = new RectOffset();
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyleState hover = new GUIStyleState();
		public GUIStyleState onHover = new GUIStyleState();

		public float CalcHeight(GUIContent content, float width) { return fixedHeight > 0 ? fixedHeight : Math.Max(fontSize, 16) + padding.top + padding.bottom; }

		public static implicit operator GUIStyle(string styleName) { return new GUIStyle { name = styleName }; }
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles = new GUIStyle[0];
		public GUIStyle button = new GUIStyle { name = "button" };
		public GUIStyle label = new GUIStyle { name = "label" };
	}

	public class GUIContent
	{
		public string text;

		public GUIContent(string text) { this.text = text; }
	}

	public sealed class GUILayoutOption { }

	/// <summary>One thing an OnGUI pass drew: a label's or button's text, or a texture's name.</summary>
	public sealed class GuiItem
	{
		public string kind;
		public string text;
		public int button = -1;
		public float alpha = 1f;

		public override string ToString()
		{
			if (button >= 0) return "#" + button + " button \"" + text + "\"";
			return kind + " " + (kind == "label" ? "\"" + text + "\"" : text) + (alpha < 1f ? " (" + (int)Math.Round(alpha * 100) + "%)" : "");
		}
	}

	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
		public static Color color = Color.white;

		internal static List<GuiItem> pass = new List<GuiItem>();
		internal static int clickNumber = -1;
		internal static string clickText;

		static void Record(string kind, string text) { pass.Add(new GuiItem { kind = kind, text = text ?? "", alpha = color.a }); }

		/// <summary>Numbers the button and answers true once for the click that Host queued for it.</summary>
		internal static bool Press(string text)
		{
			GuiItem item = new GuiItem { kind = "button", text = text ?? "", button = pass.FindAll(i => i.button >= 0).Count };
			pass.Add(item);
			if (item.button != clickNumber && (clickText == null || clickText != item.text)) return false;
			clickNumber = -1;
			clickText = null;
			return true;
		}

		static string Name(Texture t) { return t == null ? "(none)" : t.name; }

		public static void Label(Rect position, string text, GUIStyle style) { Record("label", text); }
		public static void Label(Rect position, GUIContent content, GUIStyle style) { Record("label", content.text); }
		public static bool Button(Rect position, string text, GUIStyle style) { return Press(text); }
		/// <summary>
		/// An empty text records nothing here, while Unity still draws the box.
		/// </summary>
		public static void Box(Rect position, string text, GUIStyle style) { if (text != "") Record("box", text); }
		public static void DrawTexture(Rect position, Texture image) { Record("texture", Name(image)); }

		public static int SelectionGrid(Rect position, int selected, GUIContent[] contents, int xCount, GUIStyle style)
		{
			for (int i = 0; i < contents.Length; i++)
				if (Press(contents[i].text)) selected = i;
			return selected;
		}
	}

	public static class GUILayout
	{
		/// <summary>
		/// Layout calls do nothing here, so areas, groups and spacing have no effect, unlike Unity.
		/// </summary>
		public static void BeginArea(Rect screenRect, GUIStyle style) { }
		public static void EndArea() { }
		public static void BeginVertical(params GUILayoutOption[] options) { }
		public static void BeginVertical(GUIStyle style, params GUILayoutOption[] options) { }
		public static void EndVertical() { }
		public static void BeginHorizontal(params GUILayoutOption[] options) { }
		public static void BeginHorizontal(GUIStyle style, params GUILayoutOption[] options) { }
		public static void EndHorizontal() { }
		public static void FlexibleSpace() { }
		public static Vector2 BeginScrollView(Vector2 scrollPosition) { return scrollPosition; }
		public static Vector2 BeginScrollView(Vector2 scrollPosition, bool alwaysShowHorizontal, bool alwaysShowVertical) { return scrollPosition; }
		public static void EndScrollView() { }

		public static void Label(string text, GUIStyle style) { GUI.Label(new Rect(), text, style); }
		public static void Box(Texture image, GUIStyle style) { GUI.DrawTexture(new Rect(), image); }
		public static bool Button(string text) { return GUI.Press(text); }
		public static bool Button(string text, GUIStyle style) { return GUI.Press(text); }
	}

	public static class GUILayoutUtility
	{
		/// <summary>
		/// Always an empty rect here, while Unity gives the last layout control's rect.
		/// </summary>
		public static Rect GetLastRect() { return new Rect(); }
	}
}
