/*
 * Updates an IWellView from WellScoreEvent updates, applying only events whose player and well
 * index both match the view.
 */
using System;
using robotlegs.bender.bundles.mvcs;
using fenlaro.ayo.events;

namespace fenlaro.ayo.view.mediator
{
    public class WellMediator : Mediator
    {
        [Inject]
        public IWellView view;

        public override void Initialize()
        {
            AddContextListener<WellScoreEvent>(WellScoreEvent.Type.UPDATED, SetScore);
        }

        private void SetScore(WellScoreEvent evt)
        {
            // Both checks are needed, because each player's wells can share the same index.
            if (evt.Player == view.Player && evt.WellIndex == view.WellIndex)
            {
                view.SetScore(evt.Score);
            }
        }
    }
}
