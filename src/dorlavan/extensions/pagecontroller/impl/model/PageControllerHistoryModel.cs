/*
 * Tracks visited pages as a current page plus a stack of earlier ones: AddHistory pushes the old
 * current page and makes the new one current, and PopHistory removes and returns the top.
 */
using System.Collections.Generic;

using UnityEngine;

using dorlavan.extensions.pagecontroller.api;


namespace dorlavan.extensions.pagecontroller.impl.model {
	public class PageControllerHistoryModel : IPageControllerHistoryModel {

		public PageControllerHistoryModel () {}

		private object _currentPage;
		private List<object> _history = new List<object>();

		public object[] History {
			get {
				return _history.ToArray();
			}
		}

		public object CurrentPage {
			get{
				return _currentPage;
			}
		}

		public object PreviousHistory {
			get {
				
				int numHistory = _history.Count;
				return numHistory == 0 ? null : _history[numHistory-1];			
				
			}
		}

		public void AddHistory (object page){
			if (_currentPage != null) {
				_history.Add(_currentPage);
			}
			_currentPage = page;
		}
		
		/// <summary>
		/// On an empty stack this returns null and changes nothing.
		/// </summary>
		public object PopHistory(){
			object lastHistoryItem = PreviousHistory;
			
			if (_history.Count > 0) {
				// Clearing the current page lets the AddHistory fired when the popped page is
				// shown skip pushing the page being left.
				_currentPage = null;
				_history.RemoveAt(_history.Count-1);
			}
			
			return lastHistoryItem;
		}

	}

}
