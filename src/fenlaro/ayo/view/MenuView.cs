/*
 * Main menu page view whose button handlers turn clicks into events: Leaderboard requests the
 * social leaderboard, and Invite sends a Facebook friend invite with a fixed message and title.
 * MenuMediator forwards both events to the wider context. The interface members expose the base
 * gameObject and dispatcher.
 */
using UnityEngine;
using robotlegs.bender.extensions.eventDispatcher.api;
using robotlegs.bender.extensions.mediatorMap.api;
using robotlegs.bender.platforms.unity.extensions.mediatorMap.impl;
using fenlaro.extensions.social.api;
using dorlavan.extensions.pagecontroller.api;
using fenlaro.extensions.facebook.api;

namespace fenlaro.ayo.view
{
    public class MenuView : EventView, IEventView, IPageView
    {
        public void Leaderboard()
        {
            dispatcher.Dispatch(new SocialLeaderboardEvent(SocialLeaderboardEvent.Type.SHOW_LEADERBOARD));
        }

        public void Invite()
        {
            string message = "Are you in touch with tradition?";
            
            string title = "Can you beat me? Check out Tidewater Ayo, it's FREE. Available on Android and Facebook";
            // The constructor takes the message before the title.
            dispatcher.Dispatch(new FacebookInviteEvent(FacebookInviteEvent.Type.INVITE_FRIENDS, message, title));
        }

        #region IPageView
        GameObject IPageView.gameObject
        {
            get { return base.gameObject; }
        }

        // IEventView

        IEventDispatcher IEventView.dispatcher
        {
            get { return base.dispatcher; }
            set { base.dispatcher = value; }
        }
        #endregion
    }
}
