/*
 * Implementers report which player they belong to and receive integer scores.
 */
using UnityEngine;
using UnityEngine.UI;

namespace fenlaro.ayo.view
{
    public interface IPlayerScoreView
    {
        int Player { get; }
        void SetScore(int score);
    }
}
