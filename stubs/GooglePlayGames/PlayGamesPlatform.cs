// Stand-in for the Google Play Games plug-in (sign-in and leaderboards): a local player that
// signs in at once; leaderboards are kept in memory and printed.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		readonly Dictionary<string, long> boards = new Dictionary<string, long>();
		bool signedIn;

		public static bool DebugLogEnabled { get; set; }

		/// <summary>Makes the platform Social.Active, keeping the one already active.</summary>
		public static void Activate()
		{
			if (!(Social.Active is PlayGamesPlatform)) Social.Active = new PlayGamesPlatform();
		}

		public ILocalUser localUser { get { return this; } }
		public bool authenticated { get { return signedIn; } }

		public void Authenticate(Action<bool> callback)
		{
			signedIn = true;
			Console.WriteLine("play games: signed in");
			callback(true);
		}

		public void SignOut()
		{
			signedIn = false;
			Console.WriteLine("play games: signed out");
		}

		/// <summary>Keeps the best score of each leaderboard.</summary>
		public void ReportScore(long score, string board, Action<bool> callback)
		{
			long best;
			if (!boards.TryGetValue(board, out best) || score > best) boards[board] = score;
			Console.WriteLine("play games: score " + score + " reported to " + board);
			callback(true);
		}

		public void ShowLeaderboardUI()
		{
			Console.WriteLine("play games: leaderboards" + (boards.Count == 0 ? " (no scores yet)" : ""));
			foreach (KeyValuePair<string, long> b in boards) Console.WriteLine("  " + b.Key + ": " + b.Value);
		}
	}
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class Invitation { }

	public class TurnBasedMatch { }
}
