/*
 * Drives the whole example scene through typed clicks and simulated frames. It checks the menu
 * start, mediator wiring, the game page, sowing and the computer's reply, the end-of-game screen,
 * pause, and the instructions pages. Play chooses the side to move by seeding UnityEngine.Random
 * before the Play button is pressed. Shown reads the twelve well labels and Board the model's
 * counts, so the view can be compared with the model.
 */
using System;
using System.Linq;
using fenlaro.ayo.events;
using fenlaro.ayo.model;
using fenlaro.ayo.service;
using fenlaro.ayo.view;
using fenlaro.ayo.vo;
using fenlaro.extensions.tracker.impl;
using robotlegs.bender.platforms.unity.extensions.viewManager.impl;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Ayo.Tests
{
	/// <summary>
	/// The game played from the start, in the example's scene, with typed clicks.
	/// </summary>
	public class GameTests : EngineTest
	{
		/// <summary>
		/// Opens the game page with the given side to move; the board may be set up before the view
		/// loads it. Returns what was written meanwhile.
		/// </summary>
		string Play(bool playerFirst, Action<BoardVO> setup = null)
		{
			StartGame();
			int seed = 0;
			// The loop stops at the first seed whose first System.Random draw is above 0.5 exactly
			// when playerFirst is true, and that seed is then given to UnityEngine.Random.
			while (new System.Random(seed).NextDouble() > 0.5 != playerFirst)
				seed++;
			UnityEngine.Random.InitState(seed);
			return Output(() => {
				GameObject.Find("Play").GetComponent<Button>().onClick.Invoke();
				setup?.Invoke(Get<AyoGame>().board);
				Host.Frame(0.02f);
			});
		}

		static string Text(string name)
		{
			return GameObject.Find(name).GetComponent<Text>().text;
		}

		/// <summary>
		/// The twelve well counts shown, player 1's then player 2's.
		/// </summary>
		static string Shown()
		{
			// The labels are read in the order P1Seeds0 to P1Seeds5, then P2Seeds0 to P2Seeds5.
			return string.Join(",", new[] { 1, 2 }.SelectMany(p => Enumerable.Range(0, 6).Select(i => Text("P" + p + "Seeds" + i))));
		}

		string Board()
		{
			var board = Get<AyoGame>().board;
			return string.Join(",", board.player1Wells.Concat(board.player2Wells).Select(w => w.seeds));
		}

		[Fact]
		public void StartOpensTheMenuUnderTheCanvasPlaysItsMusicAndAsksTheTracker()
		{
			string started = null;
			// The tracker's reply is pipe-separated, and its last field is expected back later as
			// the stored message.
			TrackerTests.Track("Ayo|1.0|Hello|Welcome back", () => started = Output(() => StartGame()));
			Assert.Contains("Crash reporting started", started);
			Assert.Contains("Push notifications started", started);
			Assert.Contains("Play music: menu (loop)", started);
			Assert.Single(GameObject.Find("Canvas").GetComponentsInChildren<MenuView>());
			Assert.Equal("Welcome back", new TrackerModel().Message.message);
		}

		[Fact]
		public void AViewAlreadyUnderTheContextViewGetsItsMediatorAndTheWatcherReportsTheContextView()
		{
			StartGame(main => {
				var early = new GameObject("Early");
				early.transform.SetParent(main.transform);
				// The component is added inactive, with its player and well set, under Main's root
				// before the first frame, so the context must find views that already exist there.
				Add<WellTextView>(early, ("_player", 2), ("_wellIndex", 1));
			});
			// An update for player 2, well 1, reaching the label as "9" shows the mediator was
			// attached.
			dispatcher.Dispatch(new WellScoreEvent(WellScoreEvent.Type.UPDATED, 2, 1, 9));
			Assert.Equal("9", Text("Early"));

			object removed = null;
			root.GetComponent<UnityViewStateWatcher>().removed += view => removed = view;
			// Destroying the root and running one frame must report that same root as removed.
			UnityEngine.Object.Destroy(root);
			Host.Frame(0.02f);
			Assert.Same(root, removed);
		}

		[Fact]
		public void PlayOpensAFreshBoardWithTheGameMusicAndLightsTheSideToMove()
		{
			Assert.Contains("Play music: game (loop)", Play(true));
			Host.Advance(0.6f);
			// After 0.6 s all twelve labels show 4, and only player 1's indicator is tinted.
			Assert.Equal(string.Join(",", Enumerable.Repeat("4", 12)), Shown());
			Assert.Equal((Color)new Color32(111, 255, 150, 255), GameObject.Find("P1Indicator").GetComponent<Image>().color);
			Assert.Equal(Color.white, GameObject.Find("P2Indicator").GetComponent<Image>().color);

			Host.Reset();
			// Here the computer moves first. Player 1's indicator stays white, and a second later
			// one of player 2's wells has been emptied by its move.
			Play(false);
			Host.Advance(2.5f);
			Assert.Equal(Shown(), Board());
			Assert.Equal(Color.white, GameObject.Find("P1Indicator").GetComponent<Image>().color);
			Host.Advance(1);
			Assert.Contains(Get<AyoGame>().board.player2Wells, w => w.seeds == 0);
		}

		[Fact]
		public void AClickOnAWellSowsAndCapturesTheCountsFollowAndTheComputerAnswers()
		{
			// Player 1's well 5 holds 2, which lift player 2's wells 0 and 1 from 1 to 2 each.
			// Both are captured, 2 + 2 = 4, which is what P1Total shows.
			Play(true, board => {
				board.player1Wells[5].seeds = 2;
				board.player2Wells[0].seeds = 1;
				board.player2Wells[1].seeds = 1;
			});
			var moves = Record(AyoMovesEvent.Type.RECIEVED_MOVES_LIST);
			Click("P2Well0");
			// A click on the opponent's well yields no moves.
			Assert.Empty(moves);
			var sounds = Output(() => {
				Click("P1Well5");
				Click("P1Well4");
				Host.Advance(10);
			});
			// The immediate click on P1Well4 added no list, leaving only the player's move and the
			// computer's reply.
			Assert.Equal(2, moves.Count);
			Assert.Contains("Play sound: pickup", sounds);
			Assert.Equal("4", Text("P1Total"));
			Assert.Equal(Board(), Shown());
			Assert.True(Get<AyoGame>().board.playerOneTurn);
			// Well 5 was emptied by the sowing, so this click yields nothing.
			Click("P1Well5");
			Assert.Equal(2, moves.Count);
		}

		[Fact]
		public void AFinishedGameShowsTheResultAddsToTheTotalAndLeadsHomeOrToAReplay()
		{
			// The variable is set before the game starts so the social service is logged in and
			// the leaderboard click reports the score.
			Environment.SetEnvironmentVariable("AYO_GOOGLE_PLAYER", "Ada");
			Play(true, board => board.SetupDraw());
			var ended = Output(() => {
				// This is the same draw set-up as the rules test, so the pot of 23 becomes the
				// result and the total.
				Click("P1Well1");
				Host.Advance(8);
			});
			Assert.Equal("DRAW", Text("Result"));
			Assert.Equal("23 seeds", Text("Points"));
			Assert.Contains("Play sound: gameover", ended);
			Assert.Equal(23, Get<AyoModel>().TotalScore);
			Assert.Contains("YOUR_LEADERBOARD_ID: 23", Output(() => Click("Leaderboard")));

			Click("Replay");
			Assert.Null(GameObject.Find("Result"));
			Assert.Equal(string.Join(",", Enumerable.Repeat("4", 12)), Shown());
			// After Replay the result screen is gone, so a dispatched GAME_OVER and one frame
			// bring it back for Home to be clicked.
			dispatcher.Dispatch(new GameEvent(GameEvent.Type.GAME_OVER));
			Host.Frame(0.02f);
			Click("Home");
			Assert.Null(GameObject.Find("P1Well0"));
			Assert.NotNull(GameObject.Find("Play"));
		}

		[Fact]
		public void PauseRefusesMovesAndHaltsTheAnimationAndLeavingThePageUnpauses()
		{
			Play(true);
			var moves = Record(AyoMovesEvent.Type.RECIEVED_MOVES_LIST);
			Click("Pause");
			Click("P1Well0");
			Assert.Empty(moves);
			Click("Resume");
			Click("P1Well0");
			// The move starts and is paused at once. After 5 s the label still shows 4, but one
			// second after resuming it shows 0, so the animation waits for the pause to end.
			Click("Pause");
			Host.Advance(5);
			Assert.Equal("4", Text("P1Seeds0"));
			Click("Resume");
			Host.Advance(1);
			Assert.Equal("0", Text("P1Seeds0"));

			Click("Pause");
			// Quitting from the pause screen returns to the menu and undoes the pause in both the
			// model and timeScale.
			Click("Quit");
			Assert.NotNull(GameObject.Find("Play"));
			Assert.False(Get<AyoModel>().Paused);
			Assert.Equal(1, Time.timeScale);
		}

		[Fact]
		public void TheMenusInstructionsPageThroughAndBackHome()
		{
			StartGame();
			Click("Instructions");
			Host.Advance(1);
			Assert.Null(GameObject.Find("Play"));
			// The first two pages are checked by text, and the further Next clicks lead back to
			// the menu.
			Assert.Equal("Sow the seeds of a well on your side, one a well.", Text("Instruction"));
			Click("Next");
			Assert.Equal("Capture 2s and 3s on the computer's side.", Text("Instruction"));
			Click("Next");
			Click("Next");
			Host.Advance(1);
			Assert.NotNull(GameObject.Find("Play"));
		}
	}
}
