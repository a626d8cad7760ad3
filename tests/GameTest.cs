using System;
using System.IO;
using System.Linq;
using AssemblyCSharp;
using UnityEngine;
using Xunit;

/// <summary>
/// Starts the game the way the example does (its builders, its commands) in a fresh save folder,
/// keeping what the stand-ins print; a script exception anywhere fails the test.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly string Save = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
	protected readonly StringWriter Printed = new StringWriter();
	readonly TextWriter console = Console.Out;
	protected readonly Game Game;

	protected GameTest()
	{
		Console.SetOut(Printed);
		Game = Start();
	}

	/// <summary>A run of the game on this save folder; Loc reads its texts again, as a new process would.</summary>
	protected Game Start()
	{
		Game game = new Game(Save, Printed);
		Loc.loadLangFile();
		return game;
	}

	public void Dispose()
	{
		Console.SetOut(console);
		Assert.Empty(Host.Errors);
	}

	protected void Do(params string[] commands)
	{
		foreach (string c in commands) Game.Execute(c);
	}

	protected static string Gui { get { return string.Join("\n", Host.LastGui); } }

	protected static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

	protected static bool Shown(string name) { return Host.Live().Any(g => g.name == name && g.guiTexture != null && g.guiTexture.enabled); }

	protected static int Count(string name) { return Host.Live().Count(g => g.name == name); }

	protected void WriteSave(string file, params string[] lines)
	{
		File.WriteAllLines(Path.Combine(Save, file), lines);
	}
}
