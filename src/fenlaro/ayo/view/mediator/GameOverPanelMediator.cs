/*
 * Forwards the game-over panel's leaderboard and Facebook post events from the view to the
 * context, where commands handle them.
 */
using robotlegs.bender.bundles.mvcs;
using fenlaro.extensions.social.api;
using fenlaro.extensions.facebook.api;
using System;

namespace fenlaro.ayo.view.mediator
{
    public class GameOverPanelMediator : Mediator
    {
        public override void Initialize()
        {
            AddViewListener(SocialLeaderboardEvent.Type.SHOW_LEADERBOARD, Dispatch);
            AddViewListener(FacebookPostEvent.Type.POST, Dispatch);
        }
    }
}
