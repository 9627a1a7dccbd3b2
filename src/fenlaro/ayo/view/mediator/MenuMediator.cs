/*
 * Forwards the menu's leaderboard, friend-invite and Facebook post events from the view to the
 * context, where commands handle them.
 */
using System;
using robotlegs.bender.bundles.mvcs;
using fenlaro.extensions.facebook.api;
using fenlaro.extensions.social.api;

namespace fenlaro.ayo.view.mediator
{
    public class MenuMediator : Mediator
    {
        public override void Initialize()
        {
            AddViewListener(SocialLeaderboardEvent.Type.SHOW_LEADERBOARD, Dispatch);
            AddViewListener(FacebookInviteEvent.Type.INVITE_FRIENDS, Dispatch);
            AddViewListener(FacebookPostEvent.Type.POST, Dispatch);
        }
    }
}
