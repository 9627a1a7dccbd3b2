/*
 * Carries a page navigation request or notice: an enum type plus an optional page name, which
 * occurrence of that name in the page list is meant, and whether the current page should be
 * destroyed first. Every constructor funnels into Init, defaulting occurrence to 1 and
 * autoDestroyPage to true.
 */
using robotlegs.bender.extensions.eventDispatcher.impl;

namespace dorlavan.extensions.pagecontroller.api.events {
	
	[System.Serializable]
	public class PageEvent : Event {
		
		public enum Type{
			BACK_PAGE,
			NEXT_PAGE,
			DESTROY_PAGE,
			CHANGE_PAGE,
			ON_CHANGE_PAGE,
			RELOAD_CURRENT_PAGE,
			UPDATE_INDEX
		}

		public PageEvent(Type type):base(type){
			Init(null, 1, true);
		}

		public PageEvent(Type type, object pageName):base(type){
			Init(pageName, 1, true);

		}

		/// <summary>
		/// The page command builds its RELOAD_CURRENT_PAGE follow-up with false, so handling that
		/// follow-up dispatches no second DESTROY_PAGE.
		/// </summary>
		public PageEvent(Type type, bool autoDestroyPage):base(type){
			Init(null, 1, autoDestroyPage);
		}

		public PageEvent(Type type, object pageName, bool autoDestroyPage):base(type){
			Init(pageName, 1, autoDestroyPage);
		}

		public PageEvent(Type type, object pageName, int occurrence):base(type){
			Init(pageName, occurrence, true);
		}

		public PageEvent(Type type, object pageName, int occurrence, bool autoDestroyPage):base(type){
			Init(pageName, occurrence, autoDestroyPage);
		}

		protected object _pageName;
		public object pageName { get {return _pageName;} }

		/// <summary>
		/// Counts from 1: 1 picks the first matching entry in the page list, 2 the second.
		/// </summary>
		protected int _occurrence;
		public int occurrence { get {return _occurrence;} }

		protected bool _autoDestroyPage;
		public bool autoDestroyPage { get { return _autoDestroyPage; } }

		private void Init(object pageName, int occurrence, bool autoDestroyPage){
			_pageName = pageName;
			_occurrence = occurrence;
			_autoDestroyPage = autoDestroyPage;
		}

	}

}
