/*
 * Exercises AyoGame's sowing rules directly, with no engine or scene. Game builds a new game and
 * then overwrites all twelve well counts, and Seeds reads one side back as an array for
 * comparison. The tests cover sowing and passing the turn, backward capture of 2s and 3s, the end
 * of the game at the pot limits, an empty opposing side, an empty well, clone isolation, and
 * BoardAnaysisVO's counts and ordering.
 */
using System.Collections.Generic;
using System.Linq;
using fenlaro.ayo.service;
using fenlaro.ayo.vo;
using Xunit;

namespace Ayo.Tests
{
	public class GameRulesTests
	{
		/// <summary>
		/// newGame runs first so the turn is set; only the wells are overwritten afterwards, and
		/// the pots stay as newGame left them.
		/// </summary>
		static AyoGame Game(int[] p1, int[] p2, bool playerOneTurn = true)
		{
			var game = new AyoGame();
			game.newGame(playerOneTurn);
			for (int i = 0; i < 6; i++) {
				game.board.player1Wells[i].seeds = p1[i];
				game.board.player2Wells[i].seeds = p2[i];
			}
			return game;
		}

		static int[] Seeds(List<WellVO> wells)
		{
			return wells.Select(w => w.seeds).ToArray();
		}

		[Fact]
		public void SowsFromTheWellIntoTheOpponentsSideAndPassesTheTurn()
		{
			var game = new AyoGame();
			game.newGame(true);
			// On a fresh board well 2 holds 4, which go one each into player 1's wells 3, 4 and 5
			// and player 2's well 0, starting at the next well and leaving the taken well at 0.
			var moves = game.takeFromWell(2);
			Assert.Equal(new[] { 4, 4, 0, 5, 5, 5 }, Seeds(game.board.player1Wells));
			Assert.Equal(new[] { 5, 4, 4, 4, 4, 4 }, Seeds(game.board.player2Wells));
			Assert.False(game.board.playerOneTurn);
			Assert.Equal(MoveVO.MoveType.LOCATION_PLAYER_1_HAND, moves[0].toLocation);
			Assert.Equal(4, moves[0].seedsTransfer);
			// The first move lifts all 4 seeds into the hand, and each of the four drops is a
			// separate move out of the hand.
			Assert.Equal(4, moves.Count(m => m.fromLocation == MoveVO.MoveType.LOCATION_PLAYER_1_HAND));
			Assert.Equal(MoveVO.MoveType.PLAYER_2_TURN, moves.Last().toLocation);
		}

		[Fact]
		public void CapturesTwosAndThreesWalkingBackAlongTheSowingPath()
		{
			// The last seed lands in the second well (3), the first holds 2, then the path leads back
			// to the mover's own side and the walk stops.
			var game = Game(new[] { 4, 4, 4, 4, 4, 2 }, new[] { 1, 2, 4, 4, 4, 4 });
			var moves = game.takeFromWell(5);
			// Player 1's well 5 holds 2, which raises player 2's wells 0 and 1 to 2 and 3, so 3 +
			// 2 = 5 go to the pot. The capture moves list index 1 before 0, the reverse of the
			// sowing order.
			Assert.Equal(5, game.board.player1Pot.seeds);
			Assert.Equal(new[] { 0, 0, 4, 4, 4, 4 }, Seeds(game.board.player2Wells));
			Assert.Equal(new[] { 1, 0 }, moves.Where(m => m.toLocation == MoveVO.MoveType.LOCATION_PLAYER_1_POT).Select(m => m.fromIndex));

			// A walk back stops at the first well that holds another count.
			game = Game(new[] { 4, 4, 4, 4, 4, 2 }, new[] { 3, 2, 4, 4, 4, 4 });
			// Here well 0 reaches 4, so only the 3 in well 1 is captured.
			game.takeFromWell(5);
			Assert.Equal(3, game.board.player1Pot.seeds);
			Assert.Equal(4, game.board.player2Wells[0].seeds);
		}

		[Fact]
		public void EndsInADrawOrAWinWhenThePotsReachTheLimit()
		{
			var game = new AyoGame();
			game.board.SetupDraw();
			// This first move leaves the game running. The reply ends it with player 2's pot at
			// 23, and a DRAW is the last move.
			game.takeFromWell(1);
			Assert.False(game.board.gameOver);
			var moves = game.takeFromWell(5);
			Assert.Equal(23, game.board.player2Pot.seeds);
			Assert.True(game.board.gameOver);
			Assert.Equal(MoveVO.MoveType.DRAW, moves.Last().toLocation);

			game = new AyoGame();
			game.board.SetupDraw();
			// With one extra seed on each side, player 1's move from well 5 brings the pot to 25
			// and ends in PLAYER_1_WIN.
			game.board.player2Wells[0].seeds = 1;
			game.board.player1Wells[5].seeds = 1;
			moves = game.takeFromWell(5);
			Assert.Equal(25, game.board.player1Pot.seeds);
			Assert.True(game.board.gameOver);
			Assert.Equal(MoveVO.MoveType.PLAYER_1_WIN, moves.Last().toLocation);
		}

		[Fact]
		public void KeepsTheTurnWhenTheOpponentsSideIsEmptyAndRefusesAnEmptyWell()
		{
			var game = Game(new[] { 1, 0, 4, 4, 4, 4 }, new[] { 0, 0, 0, 0, 0, 0 });
			// The single seed goes from well 0 to well 1. Player 2 has no seeds, so player one
			// keeps the turn.
			var moves = game.takeFromWell(0);
			Assert.True(game.board.playerOneTurn);
			Assert.DoesNotContain(moves, m => m.toLocation == MoveVO.MoveType.PLAYER_2_TURN);

			// Well 0 is now empty, so the call returns null and leaves the counts as they were.
			Assert.Null(game.takeFromWell(0));
			Assert.Equal(new[] { 0, 1, 4, 4, 4, 4 }, Seeds(game.board.player1Wells));
		}

		[Fact]
		public void CloneLeavesTheOriginalUntouched()
		{
			var game = new AyoGame();
			// Moving on the copy must not touch the original's wells or its turn.
			var copy = game.clone();
			copy.takeFromWell(0);
			Assert.Equal(new[] { 4, 4, 4, 4, 4, 4 }, Seeds(game.board.player1Wells));
			Assert.True(game.board.playerOneTurn);
			Assert.Equal(0, copy.board.player1Wells[0].seeds);
		}

		[Fact]
		public void AnalysisCountsWellsAndRanksTheBoardsThatSuitTheSideFirst()
		{
			var board = new BoardVO();
			int[] wells = { 0, 1, 2, 3, 5, 0 };
			for (int i = 0; i < 6; i++)
				board.player2Wells[i].seeds = wells[i];
			board.player2Pot.seeds = 20;
			board.player1Pot.seeds = 15;
			var vo = new BoardAnaysisVO("a", board);
			// With these counts, 3 and 5 are the strong wells (2 wells, 8 seeds) and 1 and 2 the
			// weak ones (2 wells, 3 seeds). Zeros count as neither, and the score difference is 20
			// - 15 = 5.
			Assert.Equal(new[] { 2, 8, 2, 3, 5 }, new[] { vo.strongWells, vo.strongWellsValue, vo.weakWells, vo.weakWellValue, vo.scoreDifference });
			// Player 1's side is a fresh BoardVO's, and 24 seeds over 6 strong wells shows those
			// default wells hold 4 each.
			Assert.Equal(new[] { 0, 6, 24 }, new[] { vo.weakEnemyWells, vo.strongEnemyWells, vo.strongEnemyWellsValue });

			var lead = vo;
			var fewerWeak = new BoardAnaysisVO("b", new BoardVO());
			var board2 = new BoardVO();
			board2.player2Wells[0].seeds = 1;
			var moreWeak = new BoardAnaysisVO("c", board2);
			var board3 = new BoardVO();
			board3.player1Wells[0].seeds = 2;
			var enemyWeak = new BoardAnaysisVO("d", board3);
			var list = new List<BoardAnaysisVO> { moreWeak, fewerWeak, enemyWeak, lead };
			list.Sort(BoardAnaysisVO.compare);
			// "a" leads on its score difference. "d", with a weak well on player 1's side, comes
			// before the plain board "b". "c" sits last, though it differs from "b" only in that
			// player 2's first well holds 1.
			Assert.Equal(new object[] { "a", "d", "b", "c" }, list.Select(v => v.name));
			Assert.Equal(0, BoardAnaysisVO.compare(fewerWeak, new BoardAnaysisVO("e", new BoardVO())));
		}
	}
}
