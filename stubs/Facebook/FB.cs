// Plain stand-in for the Facebook SDK (Facebook.Unity), a sign-in service that no registry
// serves. The user that the environment variable AYO_FACEBOOK_USER names ("First Last") is signed
// in, at Init as a kept session, or by a login, which is refused when it is unset. Feed posts, app
// requests and scores are kept for the process and written to standard output.
using System;
using System.Collections.Generic;

namespace Facebook.Unity
{
	public static class FB
	{
		static readonly List<int> scores = new List<int>();
		static string[] user;

		public static bool IsLoggedIn { get { return user != null; } }

		public static void Init(Action onInitComplete)
		{
			user = EnvironmentUser();
			onInitComplete();
		}

		public static void LogIn(Action<bool> callback)
		{
			user = EnvironmentUser();
			Console.WriteLine(IsLoggedIn ? "Facebook: logged in as " + string.Join(" ", user) : "Facebook: login refused");
			callback(IsLoggedIn);
		}

		public static void LogOut()
		{
			user = null;
			Console.WriteLine("Facebook: logged out");
		}

		/// <summary>
		/// Answers the signed-in user's first and last name.
		/// </summary>
		public static void RequestMe(Action<string, string> callback)
		{
			if (IsLoggedIn)
				callback(user[0], user.Length > 1 ? user[1] : string.Empty);
		}

		public static void FeedShare(string link, string text, string title, string description, string picture)
		{
			Console.WriteLine("Facebook feed post: " + string.Join(" | ", title, text, description, link, picture));
		}

		public static void AppRequest(string message, string title)
		{
			Console.WriteLine("Facebook app request: " + title + " | " + message);
		}

		public static void SubmitScore(int score)
		{
			scores.Add(score);
			Console.WriteLine("Facebook score: " + score);
		}

		public static void GetScores(Action<IEnumerable<int>> callback)
		{
			callback(scores);
		}

		static string[] EnvironmentUser()
		{
			var name = Environment.GetEnvironmentVariable("AYO_FACEBOOK_USER");
			return string.IsNullOrEmpty(name) ? null : name.Split(new[] { ' ' }, 2);
		}
	}
}
