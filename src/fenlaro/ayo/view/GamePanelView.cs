/*
 * Runs the in-game page's pause control: Pause and Unpause show or hide the pause panel and
 * dispatch the matching PausedEvent. When the page is destroyed it always sends UNPAUSE, so
 * listeners are not left paused after leaving mid-pause. The interface members expose the base
 * gameObject and dispatcher to the page and event systems.
 */
using System;
using UnityEngine;
using robotlegs.bender.extensions.eventDispatcher.api;
using robotlegs.bender.extensions.mediatorMap.api;
using robotlegs.bender.platforms.unity.extensions.mediatorMap.impl;
using dorlavan.extensions.pagecontroller.api;
using fenlaro.ayo.events;

namespace fenlaro.ayo.view
{
    public class GamePanelView : EventView, IEventView, IPageView
    {
        [SerializeField]
        private GameObject pausePanel;

        /// <summary>
        /// Adds nothing beyond the base Start.
        /// </summary>
        protected override void Start()
        {
            base.Start();
        }

        public void Pause()
        {
            pausePanel.SetActive(true);
            dispatcher.Dispatch(new PausedEvent(PausedEvent.Type.PAUSE));
        }

        public void Unpause()
        {
            pausePanel.SetActive(false);
            dispatcher.Dispatch(new PausedEvent(PausedEvent.Type.UNPAUSE));
        }

        protected override void OnDestroy()
        {
            // Sent before base.OnDestroy so it goes out while the view's base teardown has not yet
            // run.
            dispatcher.Dispatch(new PausedEvent(PausedEvent.Type.UNPAUSE));
            base.OnDestroy();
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
