/*
 * Reduces a BoardVO to counts and seed totals for one player's side and the other side, and
 * compares two analyses to rank boards. The constructor reads the pots for the score difference
 * and sorts each well by seed count. compare is a Comparison: a negative result sorts boardA
 * first. It ranks by score difference first, then open and weak wells on the player's side, then
 * weak enemy wells, then strong wells on each side. The first key that differs decides. The name
 * object is carried along, untouched, with the analysis.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace fenlaro.ayo.vo
{
    public class BoardAnaysisVO
    {
        public int openWells { get { return _openWells; } }

        public int weakWells { get { return _weakWells; } }

        public int weakWellValue { get { return _weakWellValue; } }

        public int weakEnemyWells { get { return _weakEnemyWells; } }

        public int weakEnemyWellsValue { get { return _weakEnemyWellsValue; } }

        public int scoreDifference { get { return _scoreDifference; } }

        public int strongWells { get { return _strongWells; } }

        public int strongWellsValue { get { return _strongWellsValue; } }

        public int strongEnemyWells { get { return _strongEnemyWells; } }

        public int strongEnemyWellsValue { get { return _strongEnemyWellsValue; } }

        public object name { get { return _name; } }

        private object _name;

        private int _openWells;

        private int _weakWells;

        private int _weakWellValue;

        private int _weakEnemyWells;

        private int _weakEnemyWellsValue;

        private int _strongWells;

        private int _strongWellsValue;

        private int _strongEnemyWells;

        private int _strongEnemyWellsValue;

        private int _yourScore;

        private int _enemyScore;

        private int _scoreDifference;

        /// <summary>
        /// Seed counts that make a well weak; a well's count matches at most one of these.
        /// </summary>
        private static readonly int[] weakValues = { 1, 2 };

        private string playerName = string.Empty;
        private string enemyPlayerName = string.Empty;

        /// <summary>
        /// Any player value other than "player1", including the default, analyses the player 2
        /// side.
        /// </summary>
        public BoardAnaysisVO(object name, BoardVO boardVO, string player = "player2")
        {
            playerName = player;
            enemyPlayerName = (playerName == "player1") ? "player2" : "player1";
            List<WellVO> alliedWells = (playerName == "player1") ? boardVO.player1Wells : boardVO.player2Wells;
            List<WellVO> enemyWells = (playerName == "player1") ? boardVO.player2Wells : boardVO.player1Wells;

            _name = name;

            _yourScore = (playerName == "player1") ? boardVO.player1Pot.seeds : boardVO.player2Pot.seeds;
            _enemyScore = (playerName == "player1") ? boardVO.player2Pot.seeds : boardVO.player1Pot.seeds;
            // For example, with player 1's pot at 20 and player 2's at 15, analysing for player1
            // gives 5 and for player2 gives -5.
            _scoreDifference = _yourScore - _enemyScore;

            // A well with 3 or more seeds is strong, one with 1 or 2 is weak, and an empty well is
            // open. For wells 0,1,2,3,5,0 this gives strong 2 (value 8), weak 2 (value 3) and open 2.
            foreach (WellVO wellVO in alliedWells)
            {
                if (wellVO.seeds == 0)
                {
                    _openWells++;
                }
                if (wellVO.seeds >= 3)
                {
                    _strongWells++;
                    _strongWellsValue += wellVO.seeds;
                }
                foreach (int weakValue in weakValues)
                {
                    if (wellVO.seeds == weakValue)
                    {
                        _weakWells++;
                        _weakWellValue += wellVO.seeds;
                        // Leaves the inner loop once matched; since the values differ, a well is
                        // counted as weak at most once.
                        break;
                    }
                }
            }

            // Enemy wells are counted as strong or weak only; their empty wells are not tallied.
            foreach (WellVO wellVO in enemyWells)
            {
                if (wellVO.seeds >= 3)
                {
                    _strongEnemyWells++;
                    _strongEnemyWellsValue += wellVO.seeds;
                }
                foreach (int weakValue in weakValues)
                {
                    if (wellVO.seeds == weakValue)
                    {
                        _weakEnemyWells++;
                        _weakEnemyWellsValue += wellVO.seeds;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// With the score difference 3 for A and 1 for B it returns -1, so A sorts first. If both
        /// differences are equal, A with 1 open well against B with 2 also returns -1.
        /// </summary>
        public static int compare(BoardAnaysisVO boardA, BoardAnaysisVO boardB)
        {
            if (boardA._scoreDifference > boardB._scoreDifference)
            {
                return -1;
            }
            else if (boardA._scoreDifference < boardB._scoreDifference)
            {
                return 1;
            }
            // On these own-side keys, more open wells, more weak wells or more seeds in weak wells
            // push a board later.
            if (boardA._openWells > boardB._openWells)
            {
                return 1;
            }
            else if (boardA._openWells < boardB._openWells)
            {
                return -1;
            }
            if (boardA._weakWells > boardB._weakWells)//more weak wells
            {
                return 1;
            }
            else if (boardA._weakWells < boardB._weakWells)
            {
                return -1;
            }
            if (boardA._weakWellValue > boardB._weakWellValue)
            {
                return 1;
            }
            else if (boardA._weakWellValue < boardB._weakWellValue)
            {
                return -1;
            }
            // On the enemy side this flips: more weak enemy wells or more seeds in them push a
            // board earlier.
            if (boardA._weakEnemyWells > boardB._weakEnemyWells)
            {
                return -1;
            }
            else if (boardA._weakEnemyWells < boardB._weakEnemyWells)
            {
                return 1;
            }
            if (boardA._weakEnemyWellsValue > boardB._weakEnemyWellsValue)
            {
                return -1;
            }
            else if (boardA._weakEnemyWellsValue < boardB._weakEnemyWellsValue)
            {
                return 1;
            }
            if (boardA._strongWells > boardB._strongWells)//more well strong = good!
            {
                return -1;
            }
            else if (boardA._strongWells < boardB._strongWells)
            {
                return 1;
            }
            if (boardA._strongWellsValue > boardB._strongWellsValue)//worth more (e.g. 4,4 better than 3,3)
            {
                return -1;
            }
            else if (boardA._strongWellsValue < boardB._strongWellsValue)
            {
                return 1;
            }
            // More strong enemy wells or more seeds in them push a board later.
            if (boardA._strongEnemyWells > boardB._strongEnemyWells)
            {
                return 1;
            }
            else if (boardA._strongEnemyWells < boardB._strongEnemyWells)
            {
                return -1;
            }
            if (boardA._strongEnemyWellsValue > boardB._strongEnemyWellsValue)
            {
                return 1;
            }
            else if (boardA._strongEnemyWellsValue < boardB._strongEnemyWellsValue)
            {
                return -1;
            }
            // A full tie is equal.
            return 0;
        }

        /// <summary>
        /// The name and the raw pot scores are left out of this text.
        /// </summary>
        public override string ToString()
        {
            return "[BoardAnaysisVO openWells="
            + openWells + " weakWells=" + weakWells + " weakWellValue=" + weakWellValue + " weakEnemyWells=" + weakEnemyWells + " weakEnemyWellsValue=" + weakEnemyWellsValue +

            " scoreDifference=" + scoreDifference + " strongWells=" + strongWells + " strongWellsValue=" + strongWellsValue + " strongEnemyWells=" + strongEnemyWells + " strongEnemyWellsValue=" + strongEnemyWellsValue + "]";
        }
    }
}
