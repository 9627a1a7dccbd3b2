/*
 * A clickable page control. Whichever input callback matches the mouseEvent chosen in the
 * inspector dispatches one PageEvent, built from the pageEvent choice and, for ChangePage,
 * pageName. Unity calls the OnMouse methods for colliders on the same object. A UI Button's
 * onClick is routed to OnMouseUpAsButton, so it only dispatches when that choice is selected.
 */
using System;
using UnityEngine;
using robotlegs.bender.extensions.mediatorMap.api;
using robotlegs.bender.extensions.eventDispatcher.api;
using robotlegs.bender.platforms.unity.extensions.mediatorMap.impl;
using dorlavan.extensions.pagecontroller.api;
using dorlavan.extensions.pagecontroller.api.events;
using UnityEngine.UI;

namespace dorlavan.extensions.pagecontroller.impl.view {

	public class PageButtonView : EventView, IEventView, IView, IPageView {

		[Serializable]
		public enum MouseEnum
		{
			OnMouseUpAsButton,
			OnMouseUp,
			OnMouseDown,
			OnMouseOver,
			OnMouseEnter,
			OnMouseExit,
			OnMouseDrag
		}
		
		[Serializable]
		public enum PageEventEnum
		{
			Next,
			Back,
		    RefreshPage,
			DestroyPage,
			ChangePage
		}
		
		public MouseEnum mouseEvent;
		public PageEventEnum pageEvent;
		/// <summary>
		/// Read only for ChangePage; Unity does not serialize object fields, so this has to be set
		/// from code.
		/// </summary>
		public object pageName;
		
		private Button button;
		
		/// <summary>
		/// The listener is added here and removed in OnDestroy under the same null check, keeping
		/// the Button free of handlers from a destroyed view.
		/// </summary>
		protected override void Start() {
			button = GetComponent<Button>();
			
			if (button != null) {
				button.onClick.AddListener(OnMouseUpAsButton);
			}

			base.Start();
		}

		protected override void OnDestroy() {
			if (button != null) {
				button.onClick.RemoveListener(OnMouseUpAsButton);
			}
			
			base.OnDestroy();
		}
		
		
		protected void OnMouseUpAsButton() {
			if (mouseEvent == MouseEnum.OnMouseUpAsButton) {
				this.Dispatch();
			}
		}
		
		protected void OnMouseUp() {
			if (mouseEvent == MouseEnum.OnMouseUp) {
				this.Dispatch();
			}
		}
		
		protected void OnMouseDown() {
			if (mouseEvent == MouseEnum.OnMouseDown) {
				this.Dispatch();
			}
			
		}
		
		protected void OnMouseOver() {
			if (mouseEvent == MouseEnum.OnMouseOver) {
				this.Dispatch();
			}
		}
		
		protected void OnMouseEnter() {
			if (mouseEvent == MouseEnum.OnMouseEnter) {
				this.Dispatch();
			}
		}
		
		protected void OnMouseExit() {
			if (mouseEvent == MouseEnum.OnMouseExit) {
				this.Dispatch();
			}
		}
		
		protected void OnMouseDrag() {
			if (mouseEvent == MouseEnum.OnMouseDrag) {
				this.Dispatch();
			}
		}
		
		private void Dispatch() {
			// Defaults apply here: occurrence 1 and autoDestroyPage true, so Next, Back,
			// ChangePage and RefreshPage each also cause a DESTROY_PAGE before the page change.
			switch (this.pageEvent) {
				case PageEventEnum.Back: 
					this.dispatcher.Dispatch(new PageEvent(PageEvent.Type.BACK_PAGE));
					break;
				case PageEventEnum.Next: 
					this.dispatcher.Dispatch(new PageEvent(PageEvent.Type.NEXT_PAGE));
					break;
				case PageEventEnum.ChangePage: 
					this.dispatcher.Dispatch(new PageEvent(PageEvent.Type.CHANGE_PAGE, this.pageName));
					break;
				case PageEventEnum.DestroyPage: 
					this.dispatcher.Dispatch(new PageEvent(PageEvent.Type.DESTROY_PAGE));
					break;
				case PageEventEnum.RefreshPage:
					this.dispatcher.Dispatch(new PageEvent(PageEvent.Type.RELOAD_CURRENT_PAGE));
					break;
			}

		}

		GameObject IPageView.gameObject {
			get { return gameObject; }
		}

		/// <summary>
		/// Explicit members route the interface's dispatcher and game object to the ones inherited
		/// from EventView and MonoBehaviour.
		/// </summary>
		IEventDispatcher IEventView.dispatcher
		{
			get {return dispatcher;}
			set {dispatcher = value;}
		}

	}

}
