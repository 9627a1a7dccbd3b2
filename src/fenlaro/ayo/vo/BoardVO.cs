/*
 * Holds the logical board state: six wells per player that start with four seeds each, a hand and
 * a pot per player that start at zero, whose turn it is, and whether the game is over. All fields
 * are public and mutable. clone builds an independent copy, so changes to the copy never reach the
 * original. SetupDraw and SetupPerfectStart overwrite seed counts in place to set up preset
 * positions.
 */
using System.Collections.Generic;

namespace fenlaro.ayo.vo
{
    public class BoardVO
    {
        public bool gameOver = false;

        public List<WellVO> player1Wells = new List<WellVO>();

        public List<WellVO> player2Wells = new List<WellVO>();

        public WellVO player1Hand = new WellVO(0);

        public WellVO player2Hand = new WellVO(0);

        public WellVO player1Pot = new WellVO(0);

        public WellVO player2Pot = new WellVO(0);

        /// <summary>
        /// True means player 1 moves next; a new board starts with player 1.
        /// </summary>
        public bool playerOneTurn = true;

        public BoardVO()
        {
            int wells = 6;
            int seeds = 4;
            for (int i = 0; i < wells; i++)
            {
                player1Wells.Add(new WellVO(seeds));
                player2Wells.Add(new WellVO(seeds));
            }
        }

        /// <summary>
        /// Keeps the 48 seeds of a new board: pots 23 + 21, one seed in player 1's well 1 and three
        /// in player 2's well 5.
        /// </summary>
        public void SetupDraw()
        {
            player1Pot.seeds = 23;
            player2Pot.seeds = 21;
            player1Wells[0].seeds = 0;
            player1Wells[1].seeds = 1;
            player1Wells[2].seeds = 0;
            player1Wells[3].seeds = 0;
            player1Wells[4].seeds = 0;
            player1Wells[5].seeds = 0;
            player2Wells[0].seeds = 0;
            player2Wells[1].seeds = 0;
            player2Wells[2].seeds = 0;
            player2Wells[3].seeds = 0;
            player2Wells[4].seeds = 0;
            player2Wells[5].seeds = 3;
        }

        /// <summary>
        /// Gives player 1 six seeds per well and player 2 two; the pots and hands are left as they
        /// were.
        /// </summary>
        public void SetupPerfectStart()
        {
            int wells = 6;
            for (int i = 0; i < wells; i++)
            {
                player1Wells[i].seeds = 6;
                player2Wells[i].seeds = 2;
            }
        }

        /// <summary>
        /// Builds a fresh board and replaces each well, hand and pot with a new WellVO carrying the
        /// same count. List indexing only replaces existing slots, so each side of the source must
        /// have at most six wells.
        /// </summary>
        public BoardVO clone()
        {
            BoardVO newBoard = new BoardVO();
            newBoard.player1Hand = new WellVO(player1Hand.seeds);
            newBoard.player2Hand = new WellVO(player2Hand.seeds);
            newBoard.player1Pot = new WellVO(player1Pot.seeds);
            newBoard.player2Pot = new WellVO(player2Pot.seeds);

            for (int i = 0; i < player1Wells.Count; i++)
            {
                newBoard.player1Wells[i] = new WellVO(player1Wells[i].seeds);
            }
            for (int i = 0; i < player2Wells.Count; i++)
            {
                newBoard.player2Wells[i] = new WellVO(player2Wells[i].seeds);
            }

            newBoard.playerOneTurn = playerOneTurn;
            newBoard.gameOver = gameOver;
            return newBoard;
        }
    }
}
