// Stand-in for Unity's runtime services (Time, Screen, Input, PlayerPrefs, Application, Resources,
// Debug, WWW, Social): plain state that Host sets and advances; PlayerPrefs are kept in
// PlayerPrefs.txt in the persistent data path, as the engine keeps them on the device.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1f;
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 800;
		public static int height { get; internal set; } = 480;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { None, Escape, B, M, S }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public float deltaTime { get; set; }
		public TouchPhase phase { get; set; }
	}

	/// <summary>Holds the input that Host queued for the current frame.</summary>
	public static class Input
	{
		internal static Touch[] frameTouches = new Touch[0];
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static bool mouseHeld, mouseUp;
		internal static Vector3 mouse;

		public static Touch[] touches { get { return (Touch[])frameTouches.Clone(); } }
		public static int touchCount { get { return frameTouches.Length; } }
		public static Touch GetTouch(int index) { return frameTouches[index]; }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0f; }
		/// <summary>
		/// Only button 0 is ever reported here; Unity also reports the right and middle mouse
		/// buttons.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
		public static Vector3 mousePosition { get { return mouse; } }
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		internal static string file;

		/// <summary>Reads the prefs that an earlier run kept in the save folder, one "key<TAB>value" a line.</summary>
		internal static void Load(string directory)
		{
			file = Path.Combine(directory, "PlayerPrefs.txt");
			ints.Clear();
			if (!File.Exists(file)) return;
			foreach (string line in File.ReadAllLines(file))
			{
				string[] pair = line.Split('\t');
				ints[pair[0]] = int.Parse(pair[1]);
			}
		}

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { int v; return ints.TryGetValue(key, out v) ? v : defaultValue; }

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
			// Every SetInt rewrites the whole file at once, unlike Unity, which writes prefs to
			// disk on quit or on PlayerPrefs.Save.
			if (file == null) return;
			var lines = new List<string>();
			foreach (var pair in ints) lines.Add(pair.Key + "\t" + pair.Value);
			File.WriteAllLines(file, lines);
		}
	}

	public enum RuntimePlatform { WindowsEditor, Android, IPhonePlayer }

	public enum SystemLanguage { English, German, Portuguese, Spanish, Russian, Ukrainian }

	public class AsyncOperation : YieldInstruction
	{
		public float progress { get; internal set; }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string persistentDataPath { get; internal set; } = ".";
		/// <summary>
		/// Fixed at Android and English whatever the machine, where Unity reports the real platform
		/// and system language.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
		public static int targetFrameRate { get; set; }

		public static void LoadLevel(int index) { Host.pendingLoad = index; }
		public static void LoadLevel(string name) { Host.pendingLoad = Host.SceneIndex(name); }

		/// <summary>The load completes at the end of the frame; until then progress reads 90%.</summary>
		public static AsyncOperation LoadLevelAsync(int index)
		{
			LoadLevel(index);
			return new AsyncOperation { progress = 0.9f };
		}

		public static void Quit() { Host.quit = true; }
		/// <summary>
		/// Only prints the address, where Unity opens it in the browser.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("open url: " + url); }
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public static class Resources
	{
		/// <summary>Reads Resources/&lt;name&gt;.txt beside the build; null when it is absent.</summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			// Only .txt files are found and the type argument is ignored, so every hit is a
			// TextAsset; Unity loads any asset type from a Resources folder.
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			if (!File.Exists(file)) return null;
			return new TextAsset { name = path, text = File.ReadAllText(file, Encoding.UTF8) };
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine("error: " + message); }
	}

	public static class WWW
	{
		public static string EscapeURL(string s) { return Uri.EscapeDataString(s); }
	}

	public static class Social
	{
		public static ISocialPlatform Active { get; set; } = new LocalPlatform();
		public static ILocalUser localUser { get { return Active.localUser; } }
		public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
		public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }

		/// <summary>The default platform: nobody is signed in and sign-in fails.</summary>
		internal sealed class LocalPlatform : ISocialPlatform, ILocalUser
		{
			public ILocalUser localUser { get { return this; } }
			public bool authenticated { get { return false; } }
			public void Authenticate(Action<bool> callback) { callback(false); }
			public void ReportScore(long score, string board, Action<bool> callback) { callback(false); }
			public void ShowLeaderboardUI() { }
		}
	}

	public class AndroidJavaObject { }

	public class AndroidJavaClass : AndroidJavaObject { }
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
		void ShowLeaderboardUI();
	}
}
