using System;
using UnityEngine;
using fenlaro.extensions.social.api;

namespace fenlaro.extensions.social.impl
{
	/// <summary>
	/// Unity's Social API on the active platform. Scores go to the default leaderboard.
	/// </summary>
	public class SocialService : ISocialService
	{
		private string defaultLeaderboard;

		public bool LoggedIn
		{
			get { return Social.localUser.authenticated; }
		}

		public event Action<bool> SignInEnded;

		public void SignIn()
		{
			Social.localUser.Authenticate(success => {
				if (SignInEnded != null)
					SignInEnded(success);
			});
		}

		public void SetDefaultLeaderboard(string leaderboardId)
		{
			defaultLeaderboard = leaderboardId;
		}

		public void ReportScore(long score)
		{
			Social.ReportScore(score, defaultLeaderboard, success => Debug.Log("Score " + score + " reported: " + success));
		}

		public void ShowLeaderboard()
		{
			Social.ShowLeaderboardUI();
		}
	}
}
