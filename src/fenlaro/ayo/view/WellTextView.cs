/*
 * Score text for a single well; the WellIndex set in the inspector lets WellMediator match updates
 * to this well.
 */
using UnityEngine;
using UnityEngine.UI;

namespace fenlaro.ayo.view
{
    public class WellTextView : AbstractPlayerScoreView, IPlayerScoreView, IWellView
    {
        [SerializeField]
        private int _wellIndex;

        public int WellIndex
        {
            get { return _wellIndex; }
        }
    }
}
