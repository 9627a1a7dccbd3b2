/*
 * Holds the scene objects that stand for seeds, mirroring BoardVO's layout: a well array per
 * player plus a hand and a pot per player. Every well, hand and pot starts with its own empty
 * list.
 */
using UnityEngine;

namespace fenlaro.ayo.vo
{
    public class PhysicalBoardVO
    {
        public PhysicalWellVO[] player1Wells;

        public PhysicalWellVO[] player2Wells;

        public PhysicalWellVO player1Hand;

        public PhysicalWellVO player2Hand;

        public PhysicalWellVO player1Pot;

        public PhysicalWellVO player2Pot;

        public PhysicalBoardVO(int wellsPerPlayer)
        {
            player1Wells = new PhysicalWellVO[wellsPerPlayer];
            player2Wells = new PhysicalWellVO[wellsPerPlayer];
            for (int i = 0; i < wellsPerPlayer; i++)
            {
                player1Wells[i] = new PhysicalWellVO();
                // Passing null still leaves the well with its own new empty list, the same as the
                // player 1 wells.
                player2Wells[i] = new PhysicalWellVO(null);
            }
            player1Hand = new PhysicalWellVO();
            player2Hand = new PhysicalWellVO();
            player1Pot = new PhysicalWellVO();
            player2Pot = new PhysicalWellVO();
        }
    }
}
