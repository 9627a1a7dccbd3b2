/*
 * Adds a well index to the player score view for each well.
 */
using UnityEngine;
using UnityEngine.UI;

namespace fenlaro.ayo.view
{
    public interface IWellView : IPlayerScoreView
    {
        int WellIndex { get; }
    }
}
