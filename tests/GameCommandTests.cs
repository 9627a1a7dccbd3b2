using System.Linq;
using fenlaro.ayo.events;
using fenlaro.ayo.model;
using fenlaro.ayo.service;
using fenlaro.ayo.view;
using fenlaro.ayo.vo;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Ayo.Tests
{
	public class GameCommandTests : EngineTest
	{
		[Fact]
		public void AMoveIsAnsweredWithItsMovesAndTheComputersReplyUnlessOverOrPaused()
		{
			StartGame();
			var game = Get<AyoGame>();
			var moves = Record(AyoMovesEvent.Type.RECIEVED_MOVES_LIST);
			dispatcher.Dispatch(new AyoActionEvent(AyoActionEvent.Type.USE_WELL, 0));
			Assert.Equal(2, moves.Count);
			Assert.Equal(MoveVO.MoveType.LOCATION_PLAYER_1_WELLS, ((AyoMovesEvent)moves[0]).moves[0].fromLocation);
			Assert.Equal(MoveVO.MoveType.LOCATION_PLAYER_2_WELLS, ((AyoMovesEvent)moves[1]).moves[0].fromLocation);
			Assert.True(game.board.playerOneTurn);

			dispatcher.Dispatch(new PausedEvent(PausedEvent.Type.TOGGLE_PAUSE));
			Assert.True(Get<AyoModel>().Paused);
			Assert.Equal(0, Time.timeScale);
			dispatcher.Dispatch(new AyoActionEvent(AyoActionEvent.Type.USE_WELL, 1));
			dispatcher.Dispatch(new PausedEvent(PausedEvent.Type.TOGGLE_PAUSE));
			Assert.Equal(1, Time.timeScale);
			game.board.gameOver = true;
			dispatcher.Dispatch(new AyoActionEvent(AyoActionEvent.Type.USE_WELL, 1));
			Assert.Equal(2, moves.Count);

			var loads = Record(BoardEvent.Type.LOAD_BOARD);
			dispatcher.Dispatch(new BoardEvent(BoardEvent.Type.REQUEST_LOAD));
			Assert.Same(game.board, ((BoardEvent)loads.Single()).board);
		}

		[Fact]
		public void TheScoreTurnAndPanelMediatorsPassOnWhatTheyAreGiven()
		{
			StartGame();
			var well = Child("P2Well3");
			Add<WellTextView>(well, ("_player", 2), ("_wellIndex", 3));
			var total = Child("P1Total");
			Add<TotalTextView>(total, ("_player", 1));
			var indicator = Child("P2Indicator", typeof(Image)).AddComponent<PlayerIndicatorView>();
			indicator.playerNumber = 2;
			var pausePanel = Child("PausePanel");
			var panel = Child("GamePanel");
			Add<GamePanelView>(panel, ("pausePanel", pausePanel));
			Host.Frame(0.02f);

			dispatcher.Dispatch(new WellScoreEvent(WellScoreEvent.Type.UPDATED, 2, 3, 7));
			dispatcher.Dispatch(new WellScoreEvent(WellScoreEvent.Type.UPDATED, 2, 4, 9));
			dispatcher.Dispatch(new TotalScoreEvent(TotalScoreEvent.Type.UPDATED, 1, 5));
			dispatcher.Dispatch(new TotalScoreEvent(TotalScoreEvent.Type.UPDATED, 2, 6));
			Assert.Equal("7", well.GetComponent<Text>().text);
			Assert.Equal("5", total.GetComponent<Text>().text);

			dispatcher.Dispatch(new AyoStatusEvent(AyoStatusEvent.Type.PLAYER_2_TURN));
			Host.Advance(0.6f);
			Assert.Equal((Color)new Color32(111, 255, 150, 255), indicator.GetComponent<Image>().color);

			panel.GetComponent<GamePanelView>().Pause();
			Assert.True(Get<AyoModel>().Paused && pausePanel.activeSelf);
			Object.Destroy(panel);
			Host.Frame(0.02f);
			Assert.False(Get<AyoModel>().Paused);
			Assert.Equal(1, Time.timeScale);
		}

		[Fact]
		public void TheRunningTotalIsStoredEncryptedIgnoresZeroAndKeepsTheLastPositiveTotal()
		{
			var model = new AyoModel();
			model.AddTotalScore(5);
			model.AddTotalScore(0);
			Assert.Equal(5, model.TotalScore);
			Assert.NotEqual("5", PlayerPrefs.GetString("TotalScore"));
			model.AddTotalScore(-10);
			Assert.Equal(5, new AyoModel().TotalScore);
			model.AddTotalScore(3);
			Assert.Equal(8, model.TotalScore);
		}
	}
}
