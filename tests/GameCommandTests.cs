/*
 * Checks the game's command wiring in the built scene and the model's stored running total. A well
 * action yields two move lists, the player's sowing and then the computer's reply. A pause toggles
 * both the model flag and Time.timeScale. Actions made while paused or after game over yield
 * nothing, and a load request is answered with the live board.
 */
using System.Linq;
using fenlaro.ayo.events;
using fenlaro.ayo.model;
using fenlaro.ayo.service;
using fenlaro.ayo.vo;
using UnityEngine;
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
			// The first list starts from player 1's wells and the second from player 2's, and the
			// turn is back with player one, so the computer answers within the same dispatch.
			Assert.Equal(2, moves.Count);
			Assert.Equal(MoveVO.MoveType.LOCATION_PLAYER_1_WELLS, ((AyoMovesEvent)moves[0]).moves[0].fromLocation);
			Assert.Equal(MoveVO.MoveType.LOCATION_PLAYER_2_WELLS, ((AyoMovesEvent)moves[1]).moves[0].fromLocation);
			Assert.True(game.board.playerOneTurn);

			dispatcher.Dispatch(new PausedEvent(PausedEvent.Type.TOGGLE_PAUSE));
			Assert.True(Get<AyoModel>().Paused);
			Assert.Equal(0, Time.timeScale);
			// This action is made while paused, and the later count of 2 shows it produced no
			// moves.
			dispatcher.Dispatch(new AyoActionEvent(AyoActionEvent.Type.USE_WELL, 1));
			dispatcher.Dispatch(new PausedEvent(PausedEvent.Type.TOGGLE_PAUSE));
			Assert.Equal(1, Time.timeScale);
			// The flag is set on the board directly, so the next action is refused as over rather
			// than paused.
			game.board.gameOver = true;
			dispatcher.Dispatch(new AyoActionEvent(AyoActionEvent.Type.USE_WELL, 1));
			Assert.Equal(2, moves.Count);

			var loads = Record(BoardEvent.Type.LOAD_BOARD);
			dispatcher.Dispatch(new BoardEvent(BoardEvent.Type.REQUEST_LOAD));
			Assert.Same(game.board, ((BoardEvent)loads.Single()).board);
		}

		[Fact]
		public void TheRunningTotalIsStoredEncryptedIgnoresZeroAndKeepsTheLastPositiveTotal()
		{
			var model = new AyoModel();
			model.AddTotalScore(5);
			model.AddTotalScore(0);
			Assert.Equal(5, model.TotalScore);
			// The stored string differs from the plain "5", so the total is not written as
			// readable text.
			Assert.NotEqual("5", PlayerPrefs.GetString("TotalScore"));
			model.AddTotalScore(-10);
			// A fresh model reads 5, so neither the zero nor the -10 changed what is kept, and the
			// value outlives the instance.
			Assert.Equal(5, new AyoModel().TotalScore);
			model.AddTotalScore(3);
			Assert.Equal(8, model.TotalScore);
		}
	}
}
