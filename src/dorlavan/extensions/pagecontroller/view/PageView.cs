/*
 * A plain page view whose explicit IPageView and IEventView members hand out its game object and
 * the dispatcher inherited from EventView.
 */
using robotlegs.bender.extensions.mediatorMap.api;
using robotlegs.bender.extensions.eventDispatcher.api;
using robotlegs.bender.platforms.unity.extensions.mediatorMap.impl;
using dorlavan.extensions.pagecontroller.api;


namespace dorlavan.extensions.pagecontroller.view {

	public class PageView : EventView, IEventView, IView, IPageView {

		UnityEngine.GameObject IPageView.gameObject {
			get { return gameObject; }
		}

		IEventDispatcher IEventView.dispatcher
		{
			get {return dispatcher;}
			set {dispatcher = value;}
		}

	}

}
