/*
 * Forwards the game panel's pause, toggle-pause and unpause events from the view to the context
 * for other listeners.
 */
using System;
using robotlegs.bender.bundles.mvcs;
using fenlaro.ayo.events;

namespace fenlaro.ayo.view.mediator
{
    public class GamePanelMediator : Mediator
    {
        public override void Initialize()
        {
            AddViewListener(PausedEvent.Type.PAUSE, Dispatch);
            AddViewListener(PausedEvent.Type.TOGGLE_PAUSE, Dispatch);
            AddViewListener(PausedEvent.Type.UNPAUSE, Dispatch);
        }
    }
}
