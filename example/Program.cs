using System;
using System.IO;

/// <summary>Starts the game at the main menu and plays it from the commands read on stdin.</summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Game game = new Game(Path.GetFullPath(args.Length > 0 ? args[0] : "save"), Console.Out);
		string line;
		while (!game.Ended && (line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			game.Execute(line);
		}
	}
}
