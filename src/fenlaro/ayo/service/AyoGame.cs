/*
 * Holds the current board and applies sowing and capture rules to it, returning each play as an
 * ordered list of MoveVO steps. takeFromWell changes the board in place (wells, hand, pots, turn
 * and gameOver) and records every seed transfer, capture, result or turn change so a view can
 * replay them. newGame and setBoard swap in a different board object, and clone builds a second
 * game around board.clone(). countTotalSeeds sums every well, pot and hand, and takeFromWell
 * relies on that total for its end-of-game test.
 */
using System;
using fenlaro.ayo.vo;
using System.Collections.Generic;

namespace fenlaro.ayo.service
{
	public class AyoGame
	{

		private BoardVO _board = new BoardVO ();

		public AyoGame ()
		{
		}

		public BoardVO board { get { return _board; } }

		/// <summary>
		/// Installs a new BoardVO; any code still holding the old board object keeps seeing the old
		/// state.
		/// </summary>
		public void newGame (bool playerOneTurn = true)
		{
			var board = new BoardVO ();
			board.playerOneTurn = playerOneTurn;
			setBoard (board);
		}

		public void setBoard (BoardVO board)
		{
			_board = board;
		}

		public AyoGame clone ()
		{
			var ayoGame = new AyoGame ();
			ayoGame.setBoard (board.clone ());
			return ayoGame;
		}

		/// <summary>
		/// Plays the current player's well at wellIndex on their own side. It empties the well into
		/// that player's hand, sows one seed per well moving forward and wraps from one side's last
		/// well to index 0 of the other side. It then captures, and finally either ends the game or
		/// passes the turn.
		/// </summary>
		public List<MoveVO> takeFromWell (int wellIndex)
		{

			var moves = new List<MoveVO> ();

			List<WellVO> playerWells = board.playerOneTurn ? _board.player1Wells : _board.player2Wells;
			List<WellVO> enemyWells = !board.playerOneTurn ? _board.player1Wells : _board.player2Wells;
			WellVO taker = board.playerOneTurn ? _board.player1Hand : _board.player2Hand;
			var toLocation = board.playerOneTurn ? MoveVO.MoveType.LOCATION_PLAYER_1_HAND : MoveVO.MoveType.LOCATION_PLAYER_2_HAND;
			var seedsRemoved = playerWells [wellIndex].seeds;

			// Move seeds in well to taker's hand
			if (seedsRemoved <= 0) {
				// No state has changed yet, so returning null leaves the board as it was; callers
				// must handle null.
				return null;
			}
			taker.seeds += seedsRemoved;
			playerWells [wellIndex].seeds = 0;
			moves.Add (new MoveVO (
				board.playerOneTurn ? MoveVO.MoveType.LOCATION_PLAYER_1_WELLS : MoveVO.MoveType.LOCATION_PLAYER_2_WELLS,
				wellIndex,
				toLocation,
				0,
				seedsRemoved));

			while (taker.seeds > 0) {
				// Sowing starts after the emptied well, and a long sow can reach it again. With
				// six wells per side, 12 seeds from well 4 land in own well 5, opponent wells 0 to
				// 5, then own wells 0 to 4.
				wellIndex++;

				// Is it the looping turn
				if (wellIndex >= playerWells.Count) {
					wellIndex = 0;
					// Change wells turn
					playerWells = playerWells == _board.player1Wells ? _board.player2Wells : _board.player1Wells;
				}

				taker.seeds--;
				playerWells [wellIndex].seeds++;

				moves.Add (new MoveVO (
					toLocation,
					0,
					playerWells == _board.player1Wells ? MoveVO.MoveType.LOCATION_PLAYER_1_WELLS : MoveVO.MoveType.LOCATION_PLAYER_2_WELLS,
					wellIndex,
					1));
			}

			// Check for capture
			var capturedChecker = true;
			// Captures chain backward from the last sown well. While that well is on the
			// opponent's side and holds 2 or 3 seeds, its seeds go to the mover's pot and the
			// previous well is checked. The chain stops at the first well that fails, including
			// any well on the mover's own side.
			while (capturedChecker) {
				capturedChecker = false;
				// Are this player's wells the enemy wells
				if ((board.playerOneTurn && playerWells == _board.player2Wells) || (!board.playerOneTurn && playerWells == _board.player1Wells)) {
					if (playerWells [wellIndex].seeds >= 2 && playerWells [wellIndex].seeds <= 3) {
						var capture = playerWells [wellIndex].seeds;
						if (board.playerOneTurn) {
							_board.player1Pot.seeds += capture;
						} else {
							_board.player2Pot.seeds += capture;
						}

						playerWells [wellIndex].seeds = 0;
						moves.Add (new MoveVO (
							playerWells == _board.player1Wells ? MoveVO.MoveType.LOCATION_PLAYER_1_WELLS : MoveVO.MoveType.LOCATION_PLAYER_2_WELLS,
							wellIndex, 
							board.playerOneTurn ? MoveVO.MoveType.LOCATION_PLAYER_1_POT : MoveVO.MoveType.LOCATION_PLAYER_2_POT,
							0,
							capture));
			
						// Normally capture counter clockwise
						wellIndex--;
						// Stepping below index 0 moves to the last well of the other side. That is
						// the mover's own side, so the next pass ends the chain.
						if (wellIndex < 0) {
							// Continue from the last well on the other side
							wellIndex = playerWells.Count - 1;
							playerWells = playerWells == _board.player1Wells ? _board.player2Wells : _board.player1Wells;
						}
						capturedChecker = true;
					}
				}
			}

			var totalSeeds = countTotalSeeds ();
			// The game ends when either pot holds at least half of all seeds, or both pots
			// together hold all but at most two. With 48 seeds, a pot of 24 ends it, and so do
			// pots of 23 and 23. The higher pot wins and equal pots give DRAW; the result step
			// uses the result type as both its from and to location.
			if (_board.player1Pot.seeds >= (totalSeeds * 0.5) || _board.player2Pot.seeds >= (totalSeeds * 0.5) || (_board.player1Pot.seeds + _board.player2Pot.seeds) >= totalSeeds - 2) {
				_board.gameOver = true;
				var winState = _board.player1Pot.seeds > _board.player2Pot.seeds ? MoveVO.MoveType.PLAYER_1_WIN : MoveVO.MoveType.PLAYER_2_WIN;
				if (_board.player1Pot.seeds == _board.player2Pot.seeds) {
					winState = MoveVO.MoveType.DRAW;
				}
				moves.Add (new MoveVO (
					winState,
					0,
					winState,
					0,
					0));
			} else {
				// Switch turn if the other player has seeds in their wells
				if (totalSeedsInWells (enemyWells) > 0) {
					// enemyWells was picked before any switch, so this tests the opponent's side.
					// Without seeds there, the same player moves again and no turn step is added.
					// The turn step's fromLocation names the previous player and its toLocation
					// the new one.
					_board.playerOneTurn = !board.playerOneTurn;
					moves.Add (new MoveVO (
						!_board.playerOneTurn ? MoveVO.MoveType.PLAYER_1_TURN : MoveVO.MoveType.PLAYER_2_TURN,
						0,
						board.playerOneTurn ? MoveVO.MoveType.PLAYER_1_TURN : MoveVO.MoveType.PLAYER_2_TURN,
						0,
						0));
				}
			}

			return moves;
		}

		private int totalSeedsInWells (List<WellVO> playerWells)
		{
			var seeds = 0;
			foreach (WellVO well in playerWells) {
				seeds += well.seeds;
			}
			return seeds;
		}

		/// <summary>
		/// Logs a text picture of the board. Player two's wells come first in reverse index order,
		/// then a line with player one's pot on the left and player two's pot on the right, then
		/// player one's wells in index order.
		/// </summary>
		public void traceBoard ()
		{
			string output = string.Empty;
			for (int i = 0; i < 2; i++) {
				var player1 = i == 1;
				var wells = player1 ? _board.player1Wells : _board.player2Wells;
				var topLine = " ";
				var bottomLine = " ";
				for (int j = 0; j < wells.Count; j++) {
					if (j == 0) {
						topLine += "|";
						bottomLine += "|";
					}
					var seeds = player1 ? wells [j].seeds : wells [wells.Count - 1 - j].seeds;
					topLine += seeds + "|";
					bottomLine += "-|";
				}
				if (!player1) {
					output += bottomLine + "\n";
				}
				output += topLine + "\n";
				if (!player1) {
					bottomLine = _board.player1Pot.seeds + bottomLine.Substring (1) + _board.player2Pot.seeds;
				}
				output += bottomLine + "\n";
			}
			UnityEngine.Debug.Log (output);
		}

		/// <summary>
		/// Counts every seed, including any still in a hand; after sowing, the mover's hand is back
		/// to zero.
		/// </summary>
		public int countTotalSeeds ()
		{
			var totalSeeds = 0;
			foreach (var well in _board.player1Wells) {
				totalSeeds += well.seeds;
			}
			foreach (var well in _board.player2Wells) {
				totalSeeds += well.seeds;
			}
			totalSeeds += _board.player1Pot.seeds;
			totalSeeds += _board.player2Pot.seeds;
			totalSeeds += _board.player1Hand.seeds;
			totalSeeds += _board.player2Hand.seeds;
			return totalSeeds;
		}

	}
}
