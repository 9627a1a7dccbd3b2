using System;
using fenlaro.ayo.view;
using fenlaro.extensions.facebook;
using fenlaro.extensions.facebook.api;
using fenlaro.extensions.facebook.impl;
using fenlaro.extensions.social;
using fenlaro.extensions.social.api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Ayo.Tests
{
	public class FacebookTests : EngineTest
	{
		void Start(string facebookUser, string googlePlayer)
		{
			Environment.SetEnvironmentVariable("AYO_FACEBOOK_USER", facebookUser);
			Environment.SetEnvironmentVariable("AYO_GOOGLE_PLAYER", googlePlayer);
			Start(typeof(GooglePlayExtension), typeof(SocialExtension), typeof(FacebookExtension), typeof(GameCommandTests.GameConfig));
		}

		Text Greeting(bool useFullName = false)
		{
			var go = Child("Greeting", typeof(Text));
			Add<FacebookAndSocialNameView>(go, ("useFullName", useFullName));
			Host.Frame(0.02f);
			return go.GetComponent<Text>();
		}

		[Fact]
		public void TheResultPanelsShareReachesTheFeedPostWithItsText()
		{
			Start(null, null);
			var panel = Child("GameOverPanel", typeof(GameOverPanel));
			Set(panel.GetComponent<GameOverPanel>(), "text", Child("Title", typeof(Text)).GetComponent<Text>());
			Set(panel.GetComponent<GameOverPanel>(), "pointsText", Child("Points", typeof(Text)).GetComponent<Text>());
			Host.Frame(0.02f);
			panel.GetComponent<GameOverPanel>().SetTitle("YOU WIN!!", 25, "I won! I captured 25 seeds!");
			Assert.Contains("Facebook feed post: Tidewater Ayo | I won! I captured 25 seeds! |", Output(panel.GetComponent<GameOverPanel>().Share));
		}

		[Fact]
		public void TheMenusInviteReachesTheAppRequestWithItsMessageAndTitle()
		{
			Start(null, null);
			var menu = Child("MenuView", typeof(MenuView)).GetComponent<MenuView>();
			Host.Frame(0.02f);
			Assert.Contains("Facebook app request: Can you beat me? Check out Tidewater Ayo, it's FREE. Available on Android and Facebook | Are you in touch with tradition?", Output(menu.Invite));
		}

		[Fact]
		public void TheGreetingPrefersTheFacebookNameThenTheSocialNameThenItsDefault()
		{
			Start("Grace Hopper", "Ada");
			Assert.Equal("Welcome Grace!", Greeting().text);
			Assert.Equal("Welcome Grace Hopper!", Greeting(true).text);
			Host.Reset();
			Start(null, "Ada");
			var greeting = Greeting();
			Assert.Equal("Welcome Ada!", greeting.text);
			Environment.SetEnvironmentVariable("AYO_GOOGLE_PLAYER", null);
			Get<ISocialService>().SignIn();
			Assert.Equal("Welcome to the game!", greeting.text);
		}

		[Fact]
		public void ALoginViewLogsInAndOutAndTheDetailsFollow()
		{
			Start("Grace Hopper", null);
			var greeting = Greeting();
			var view = Child("FacebookLogin");
			GameObject login = Child("Login"), logout = Child("Logout");
			Add<FacebookLoginView>(view, ("loginButton", login), ("logoutButton", logout));
			Host.Frame(0.02f);
			Assert.True(logout.activeSelf && !login.activeSelf);
			view.GetComponent<FacebookLoginView>().Logout();
			Assert.True(login.activeSelf && !logout.activeSelf);
			Assert.Null(Get<IFacebookModel>().user);
			Assert.Equal("Welcome to the game!", greeting.text);
			view.GetComponent<FacebookLoginView>().Login();
			Assert.Equal("Hopper", Get<IFacebookModel>().user.lastName);
			Assert.True(logout.activeSelf);
			Environment.SetEnvironmentVariable("AYO_FACEBOOK_USER", null);
			view.GetComponent<FacebookLoginView>().Logout();
			view.GetComponent<FacebookLoginView>().Login();
			Assert.True(login.activeSelf);
		}

		[Fact]
		public void ScoreEventsReachTheSdk()
		{
			Start(null, null);
			var shown = Output(() => {
				dispatcher.Dispatch(new FacebookScoreEvent(FacebookScoreEvent.Type.SUBMIT_SCORE, 31));
				dispatcher.Dispatch(new FacebookScoreEvent(FacebookScoreEvent.Type.GET_SCORES));
			});
			Assert.Contains("Facebook score: 31", shown);
			Assert.Matches("Facebook scores: .*31", shown);
		}
	}
}
