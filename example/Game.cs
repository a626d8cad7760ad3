// The engine's part, which Unity would play: loads scene 0, runs frames of 1/60 s and turns typed
// commands into touches, keys, axes, GUI clicks and contacts; `screen` prints what is shown.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public sealed class Game
{
	/// <summary>
	/// Length of one frame in seconds; every Host.Step here advances by it, and durations given in
	/// seconds become frame counts by rounding seconds / Frame, so "run 0.5" steps 30 frames.
	/// </summary>
	public const float Frame = 1f / 60f;

	readonly TextWriter output;
	/// <summary>
	/// Set only by the quit command; Ended also turns true when a script asks Host to quit.
	/// </summary>
	bool quit;

	public Game(string saveDirectory, TextWriter output)
	{
		this.output = output;
		Host.Reset();
		// The save directory is created before it becomes the persistent data path, and Register
		// fills scene indices 0 to 31 before scene 0 is loaded from them.
		Directory.CreateDirectory(saveDirectory);
		Host.SetPersistentDataPath(saveDirectory);
		Scenes.Register();
		Host.LoadScene(0);
	}

	public bool Ended { get { return quit || Host.QuitRequested; } }

	public void Run(float seconds)
	{
		// Frames are counted with Math.Round, so 0.005 s gives 0 steps and 0.025 s (1.5 frames)
		// gives 2; a quit request from a script stops the loop early.
		for (int i = 0; i < (int)Math.Round(seconds / Frame) && !Host.QuitRequested; i++) Host.Step(Frame);
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>
	/// Joins the words from index from, leaving out dropAtEnd trailing ones, so object names with
	/// spaces survive the split: "swipe RightJoystick 50 0" gives "RightJoystick" and the last two
	/// words become the swipe.
	/// </summary>
	static string Words(string[] w, int from, int dropAtEnd) { return string.Join(" ", w.Skip(from).Take(w.Length - from - dropAtEnd)); }

	public void Execute(string line)
	{
		string[] w = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		// Blank lines and lines starting with # are skipped.
		if (w.Length == 0 || w[0].StartsWith("#")) return;
		try
		{
			switch (w[0])
			{
				case "load": Host.LoadScene(int.Parse(w[1])); break;
				case "run": Run(Number(w[1])); break;
				case "tap": Finger(Words(w, 1, 0), Frame, Vector2.zero); break;
				case "hold": Finger(Words(w, 1, 1), Number(w[w.Length - 1]), Vector2.zero); break;
				case "swipe": Finger(Words(w, 1, 2), Frame, new Vector2(Number(w[w.Length - 2]), Number(w[w.Length - 1]))); break;
				// Key names match case-insensitively, so "key escape" gives KeyCode.Escape; one
				// frame is stepped so an Update sees the key.
				case "key": Host.Key((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true)); Host.Step(Frame); break;
				// No frame is stepped here, so the new value is read only during a later command
				// that steps.
				case "axis": Host.SetAxis(Words(w, 1, 1), Number(w[w.Length - 1])); break;
				case "click": Click(Words(w, 1, 0)); break;
				// The optional third word is a duration in seconds, 0 when left out.
				case "hit": Hit(w[1], w[2], w.Length > 3 ? Number(w[3]) : 0f); break;
				case "screen": Print(); break;
				case "quit": quit = true; break;
				default: output.WriteLine("unknown command: " + w[0]); break;
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
		{
			// A missing word (IndexOutOfRangeException), a bad number (FormatException) or an
			// unknown key name (ArgumentException from Enum.Parse) prints this usage line instead
			// of ending the program.
			output.WriteLine("usage: load N | run S | tap NAME | hold NAME S | swipe NAME DX DY | key K | axis NAME V | click N|TEXT | hit A B [S] | screen | quit");
		}
	}

	void Click(string target)
	{
		int number;
		// Text made only of digits selects a GUI item by number; any other text selects it by its
		// label.
		if (int.TryParse(target, out number)) Host.Click(number); else Host.Click(target);
		Host.Step(Frame);
	}

	void Hit(string a, string b, float seconds)
	{
		GameObject first = GameObject.Find(a), second = GameObject.Find(b);
		if (first == null || second == null)
		{
			output.WriteLine("no active object named " + (first == null ? a : b));
			return;
		}
		Host.Hit(first, second, seconds);
		Host.Step(Frame);
	}

	/// <summary>A finger down on the named GUITexture, kept there (or moved by the swipe over six frames), then lifted.</summary>
	void Finger(string name, float seconds, Vector2 swipe)
	{
		GameObject target = GameObject.Find(name);
		if (target == null || target.guiTexture == null)
		{
			output.WriteLine("no GUITexture named " + name);
			return;
		}
		Rect r = target.guiTexture.screenRect;
		// The finger lands in the centre of the element's screen rect; a rect of (20, 20, 80, 80)
		// gives (60, 60).
		Vector2 position = new Vector2(r.x + r.width / 2, r.y + r.height / 2);
		Press(position, Vector2.zero, TouchPhase.Began);
		// A tap holds for one frame, "hold X 2" holds for 120 Stationary frames, and a swipe
		// always takes six Moved frames of swipe / 6 each, so "swipe X 60 0" moves 10 px per
		// frame; Began and Ended add one frame each.
		int held = swipe == Vector2.zero ? Math.Max(1, (int)Math.Round(seconds / Frame)) : 6;
		for (int i = 0; i < held && !Host.QuitRequested; i++)
		{
			Vector2 step = swipe / held;
			position += step;
			Press(position, step, swipe == Vector2.zero ? TouchPhase.Stationary : TouchPhase.Moved);
		}
		Press(position, Vector2.zero, TouchPhase.Ended);
	}

	static void Press(Vector2 position, Vector2 delta, TouchPhase phase)
	{
		Host.SetTouches(new Touch { fingerId = 0, position = position, deltaPosition = delta, deltaTime = Frame, phase = phase });
		// The mouse mirrors the finger: the first flag is true for every phase but Ended, and the
		// second only for Ended, so scripts that read the mouse see the same press.
		Host.SetMouse(position, phase != TouchPhase.Ended, phase == TouchPhase.Ended);
		Host.Step(Frame);
	}

	void Print()
	{
		// Invariant culture keeps the decimal point the same on any machine.
		output.WriteLine("scene " + Application.loadedLevel + " (" + Host.SceneName + "), time scale " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
		output.WriteLine("gui:");
		// Newlines become "|" so that each GUI item prints on one line.
		foreach (GuiItem item in Host.LastGui) output.WriteLine("  " + item.ToString().Replace("\n", "|"));
		var live = Host.Live().ToList();
		output.WriteLine("texts: " + string.Join(", ", live.Select(g => g.guiText).Where(t => t != null && t.enabled).Select(t => t.name + " \"" + t.text.Replace("\n", "|") + "\"")));
		output.WriteLine("textures: " + string.Join(", ", live.Select(g => g.guiTexture).Where(t => t != null && t.enabled).Select(t => t.name)));
		// Every object with a Rigidbody2D is listed, facing "left" when its x scale is negative.
		output.WriteLine("bodies: " + string.Join(", ", live.Where(g => g.GetComponent<Rigidbody2D>() != null).Select(g => g.name + " " + g.transform.position + " velocity " + g.GetComponent<Rigidbody2D>().velocity + (g.transform.localScale.x < 0 ? " left" : " right"))));
		// Only sources whose isPlaying is true at this moment are listed.
		output.WriteLine("sound: " + string.Join(", ", live.Select(g => g.GetComponent<AudioSource>()).Where(s => s != null && s.isPlaying).Select(s => s.name + " (" + s.clip.name + ")")));
	}
}
