/*
 * Checks the Facebook and social features end to end. Each test starts the game with the
 * environment variables AYO_FACEBOOK_USER and AYO_GOOGLE_PLAYER set to the names the SDKs should
 * report, or null for none. It then clicks buttons found by name or dispatches events. It asserts
 * on the greeting text, the Facebook model, whether the Login and Logout objects exist, or the
 * text captured by Output while an action runs.
 */
using System;
using fenlaro.ayo.events;
using fenlaro.extensions.facebook.api;
using fenlaro.extensions.social.api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Ayo.Tests
{
	public class FacebookTests : EngineTest
	{
		/// <summary>
		/// Sets both variables before StartGame, so the names are in place when the game starts; a
		/// null removes the variable.
		/// </summary>
		void StartGame(string facebookUser, string googlePlayer)
		{
			Environment.SetEnvironmentVariable("AYO_FACEBOOK_USER", facebookUser);
			Environment.SetEnvironmentVariable("AYO_GOOGLE_PLAYER", googlePlayer);
			StartGame();
		}

		static string Greeting()
		{
			return GameObject.Find("Greeting").GetComponent<Text>().text;
		}

		[Fact]
		public void TheResultPanelsShareReachesTheFeedPostWithItsText()
		{
			StartGame(null, null);
			dispatcher.Dispatch(new GameEvent(GameEvent.Type.GAME_OVER));
			Host.Frame(0.02f);
			Assert.Contains("Facebook feed post: Tidewater Ayo | I drew! I captured 0 seeds! |", Output(() => Click("Share")));
		}

		[Fact]
		public void TheMenusInviteReachesTheAppRequestWithItsMessageAndTitle()
		{
			StartGame(null, null);
			Assert.Contains("Facebook app request: Can you beat me? Check out Tidewater Ayo, it's FREE. Available on Android and Facebook | Are you in touch with tradition?", Output(() => Click("Invite")));
		}

		[Fact]
		public void TheGreetingPrefersTheFacebookNameThenTheSocialNameThenItsDefault()
		{
			StartGame("Grace Hopper", "Ada");
			Assert.Equal("Welcome Grace!", Greeting());
			// Switched on only after the first greeting has shown the first name of "Grace
			// Hopper"; from here on the full name shows, as the later "Welcome Grace Hopper!"
			// confirms.
			Set(GameObject.Find("Greeting").GetComponent<fenlaro.ayo.view.FacebookAndSocialNameView>(), "useFullName", true);
			Click("Logout");
			Assert.Equal("Welcome Ada!", Greeting());
			Click("Login");
			Assert.Equal("Welcome Grace Hopper!", Greeting());
			// After Reset the game restarts with no names, so the default greeting shows; setting
			// the Google variable and signing in through ISocialService then changes the greeting
			// to Ada without a restart.
			Host.Reset();
			StartGame(null, null);
			Assert.Equal("Welcome to the game!", Greeting());
			Environment.SetEnvironmentVariable("AYO_GOOGLE_PLAYER", "Ada");
			Get<ISocialService>().SignIn();
			Assert.Equal("Welcome Ada!", Greeting());
		}

		[Fact]
		public void TheLoginViewLogsInAndOutAndTheDetailsFollow()
		{
			StartGame("Grace Hopper", null);
			Assert.Null(GameObject.Find("Login"));
			Click("Logout");
			Assert.Null(GameObject.Find("Logout"));
			Assert.Null(Get<IFacebookModel>().user);
			Click("Login");
			Assert.Equal("Hopper", Get<IFacebookModel>().user.lastName);
			Assert.Null(GameObject.Find("Login"));
			// With the Facebook variable cleared, the next Login gives no user, so the Login
			// object stays and the model's user is null.
			Environment.SetEnvironmentVariable("AYO_FACEBOOK_USER", null);
			Click("Logout");
			Click("Login");
			Assert.NotNull(GameObject.Find("Login"));
			Assert.Null(Get<IFacebookModel>().user);
		}

		[Fact]
		public void ScoreEventsReachTheSdk()
		{
			StartGame(null, null);
			var shown = Output(() => {
				dispatcher.Dispatch(new FacebookScoreEvent(FacebookScoreEvent.Type.SUBMIT_SCORE, 31));
				dispatcher.Dispatch(new FacebookScoreEvent(FacebookScoreEvent.Type.GET_SCORES));
			});
			Assert.Contains("Facebook score: 31", shown);
			// The score of 31 submitted just before shows up in the list that GET_SCORES writes.
			Assert.Matches("Facebook scores: .*31", shown);
		}
	}
}
