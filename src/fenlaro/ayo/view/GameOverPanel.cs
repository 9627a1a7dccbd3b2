/*
 * Drives the game-over page: SetTitle fills in the result title and the seed count and keeps the
 * share text, and the button handlers dispatch events on the view's dispatcher. Home changes to
 * the main menu page, Replay reloads the current page, Leaderboard asks for the social
 * leaderboard, and Share sends a Facebook post built from the stored share text. The explicit
 * IPageView and IEventView members forward to the base view, so the page and event systems work on
 * the same object and dispatcher.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using robotlegs.bender.extensions.eventDispatcher.api;
using robotlegs.bender.extensions.mediatorMap.api;
using robotlegs.bender.platforms.unity.extensions.mediatorMap.impl;
using dorlavan.extensions.pagecontroller.api;
using dorlavan.extensions.pagecontroller.api.events;
using fenlaro.ayo.constant;
using fenlaro.extensions.social.api;
using fenlaro.extensions.facebook.api;

namespace fenlaro.ayo.view
{
    public class GameOverPanel : EventView, IEventView, IPageView
    {
        [SerializeField]
        private Text text;

        [SerializeField]
        private Text pointsText;

        /// <summary>
        /// Stays null until SetTitle runs, so Share posts whatever was last passed to SetTitle.
        /// </summary>
        string shareText;

        public void SetTitle(string title, int points, string shareText)
        {
            text.text = title;
            this.shareText = shareText;
            // For example, 25 points shows "25 seeds".
            pointsText.text = points + " seeds";
        }

        public void Home()
        {
            dispatcher.Dispatch(new PageEvent(PageEvent.Type.CHANGE_PAGE, Pages.MAIN_MENU));
        }

        public void Replay()
        {
            dispatcher.Dispatch(new PageEvent(PageEvent.Type.RELOAD_CURRENT_PAGE));
        }

        public void Share()
        {
            string description = "Play Tidewater Ayo for FREE Available on Android and Facebook. Tidewater Drinks… The Original No.1 Prayer Drink\n\nAre you in touch with tradition?";
            // Arguments in order: app link, the stored shareText as the message, the post title,
            // the description above, and the image link.
            dispatcher.Dispatch(new FacebookPostEvent(FacebookPostEvent.Type.POST, "https://apps.facebook.com/YOUR_FACEBOOK_APP_ID", shareText, "Tidewater Ayo", description, "http://share.example/app/ShareImage.png"));
        }

        public void Leaderboard()
        {
            dispatcher.Dispatch(new SocialLeaderboardEvent(SocialLeaderboardEvent.Type.SHOW_LEADERBOARD));
        }

        //IPageView
        GameObject IPageView.gameObject
        {
            get { return base.gameObject; }
        }

        //IEventView
        IEventDispatcher IEventView.dispatcher
        {
            get { return base.dispatcher; }
            set { base.dispatcher = value; }
        }
    }
}
