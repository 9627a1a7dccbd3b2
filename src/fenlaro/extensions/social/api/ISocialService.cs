using System;

namespace fenlaro.extensions.social.api
{
	public interface ISocialService
	{
		bool LoggedIn { get; }

		/// <summary>
		/// Raised with the outcome when a sign-in ends.
		/// </summary>
		event Action<bool> SignInEnded;

		void SignIn();
		void SetDefaultLeaderboard(string leaderboardId);
		void ReportScore(long score);
		void ShowLeaderboard();
	}
}
