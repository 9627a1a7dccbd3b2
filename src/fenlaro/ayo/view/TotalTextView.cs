/*
 * Score text for a player's total, with all behaviour from AbstractPlayerScoreView; ITotalView
 * lets TotalMediator bind to it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace fenlaro.ayo.view
{
    public class TotalTextView : AbstractPlayerScoreView, IPlayerScoreView, ITotalView
    {
    }
}
