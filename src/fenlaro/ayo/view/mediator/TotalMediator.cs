/*
 * Updates an ITotalView from TotalScoreEvent updates, and ignores any event for a player other
 * than the view's.
 */
using System;
using robotlegs.bender.bundles.mvcs;
using fenlaro.ayo.events;

namespace fenlaro.ayo.view.mediator
{
    public class TotalMediator : Mediator
    {
        [Inject]
        public ITotalView view;

        public override void Initialize()
        {
            AddContextListener<TotalScoreEvent>(TotalScoreEvent.Type.UPDATED, SetScore);
        }

        /// <summary>
        /// Every total view gets every update; the Player check makes each view take only its own
        /// player's score.
        /// </summary>
        private void SetScore(TotalScoreEvent evt)
        {
            if (evt.Player == view.Player)
            {
                view.SetScore(evt.Score);
            }
        }
    }
}
