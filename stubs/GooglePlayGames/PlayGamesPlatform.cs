// Plain stand-in for the Google Play Games sign-in and leaderboard service, which no registry
// serves. The local user signs in as the player that the environment variable AYO_GOOGLE_PLAYER
// names, and is refused when it is unset; scores are kept per leaderboard for the process, and
// showing the leaderboards writes them to standard output.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

		private readonly Dictionary<string, List<long>> scores = new Dictionary<string, List<long>>();

		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			return Instance;
		}

		public ILocalUser localUser { get { return this; } }

		public string userName { get; private set; } = string.Empty;

		public bool authenticated { get; private set; }

		public void Authenticate(Action<bool> callback)
		{
			userName = Environment.GetEnvironmentVariable("AYO_GOOGLE_PLAYER") ?? string.Empty;
			authenticated = userName != string.Empty;
			Console.WriteLine(authenticated ? "Google Play: signed in as " + userName : "Google Play: sign-in refused");
			callback(authenticated);
		}

		/// <summary>
		/// A score is kept only for a signed-in user.
		/// </summary>
		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (authenticated) {
				if (!scores.ContainsKey(board))
					scores[board] = new List<long>();
				scores[board].Add(score);
			}
			callback(authenticated);
		}

		public void ShowLeaderboardUI()
		{
			foreach (var board in scores)
				Console.WriteLine("Google Play leaderboard " + board.Key + ": " + string.Join(", ", board.Value.OrderByDescending(s => s)));
		}
	}
}
