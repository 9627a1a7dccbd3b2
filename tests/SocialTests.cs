/*
 * With the player variable set, the game starts logged in to the social service. Two GAME_OVER
 * events with player 1's pot at 7 and then 5 bring the total to 12. The leaderboard click writes
 * the default board's name, the 12 total, and the 7 pot.
 */
using System;
using fenlaro.ayo.events;
using fenlaro.ayo.model;
using fenlaro.ayo.service;
using fenlaro.extensions.social.api;
using Xunit;

namespace Ayo.Tests
{
	public class SocialTests : EngineTest
	{
		[Fact]
		public void AtGameOverThePotGoesToTheTotalWhichTheMenusLeaderboardShows()
		{
			Environment.SetEnvironmentVariable("AYO_GOOGLE_PLAYER", "Ada");
			StartGame();
			Assert.True(Get<ISocialService>().LoggedIn);
			Get<ISocialService>().SetDefaultLeaderboard("totals");
			var board = Get<AyoGame>().board;
			board.player1Pot.seeds = 7;
			dispatcher.Dispatch(new GameEvent(GameEvent.Type.GAME_OVER));
			board.player1Pot.seeds = 5;
			dispatcher.Dispatch(new GameEvent(GameEvent.Type.GAME_OVER));
			Assert.Equal(12, Get<AyoModel>().TotalScore);
			Assert.Contains("totals: 12, 7", Output(() => Click("Leaderboard")));
		}
	}
}
