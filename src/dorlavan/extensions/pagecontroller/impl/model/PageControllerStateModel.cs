using dorlavan.extensions.pagecontroller.api;
using dorlavan.extensions.pagecontroller.api.events;

namespace dorlavan.extensions.pagecontroller.impl.model {

	/// <summary>
	/// Tracks which entry of the page list is current. An index of -1 means none.
	/// </summary>
	public class PageControllerStateModel : IPageControllerStateModel {

		public PageControllerStateModel(){
			_currentPageIndex = -1;
		}
		
		[Inject]
		public IPageControllerModel pageControllerModel {get;set;}
		
		//---------------------------
		//
		// Update and move the current page
		// up and down the list of pages
		//
		//---------------------------
		public bool UpdateCurrentPage(object pageName){
			return UpdateCurrentPage(pageName,1);
		}
		
		/// <summary>
		/// occurrence counts from 1 among entries equal to pageName. If none is found, returns
		/// false and leaves the index unchanged. pageName must not be null, because Equals is
		/// called on it.
		/// </summary>
		public bool UpdateCurrentPage(object pageName, int occurrence){
			int countPages = 0;
			for (int i=0; i<pageControllerModel.pages.Count; i++) {
				if (pageName.Equals(pageControllerModel.pages[i])) {
					if (++countPages == occurrence) {
						UpdateCurrentPageUsingIndex(i);
						return true;
					}
				}
			}
			return false;
		}
		
		
		
		//---------------------------
		//
		// Update and move the current page
		// up and down the list of pages
		//
		//---------------------------
		private object _lastKnownPageName;
		private int _currentPageIndex = -1;
		
		public int currentPageIndex{
			get{ return _currentPageIndex; }
		}
		
		public object currentPageName {
			// An out-of-range index yields null instead of throwing, for example after pages are
			// removed.
			get {return _currentPageIndex < pageControllerModel.pages.Count && _currentPageIndex >= 0 ? pageControllerModel.pages[_currentPageIndex] : null;}
		}
		
		public void UpdateCurrentPageUsingIndex(int pageIndex){
			this._currentPageIndex = pageIndex;
			// The name is kept so that UpdateIndexOfCurrentPage can find the page again after the
			// list shifts.
			this._lastKnownPageName = this.currentPageName;
		}
		
		public void UpdateIndexOfCurrentPage(){
			UpdateIndexOfCurrentPage(1);
		}
		
	
		
		//---------------------------
		//
		// This function is used to update the 
		// index of _currentPage and check if the index has been changed
		// e.g. when the view when the page view is inserted into the view
		// 
		//---------------------------
		public void UpdateIndexOfCurrentPage(int occurrence) 
		{
			int countPages = 0;
			for (int i = 0; i < pageControllerModel.pages.Count; i++) {
				if (pageControllerModel.pages[i] == _lastKnownPageName) {
					if (++countPages == occurrence) {
						_currentPageIndex = i;
						return;
					}
				}
			}
			// Set to -1 when the last known page is no longer in the list at that occurrence.
			_currentPageIndex = -1;
		}
		
		/// <summary>
		/// Steps one entry and wraps at both ends. Example: with 3 pages, forward from index 2
		/// gives 0, and back from 0, or from none, gives 2.
		/// </summary>
		public PageEvent GotoAdjacentPage(bool goingForwards){
		
			
			/* 
			 * wrap around to the first/last page
			 * when moving past either end of the list
			 */
			
			if (goingForwards && _currentPageIndex == pageControllerModel.pages.Count-1){
				UpdateCurrentPageUsingIndex(0);
			} else if (!goingForwards && _currentPageIndex <= 0) {
				UpdateCurrentPageUsingIndex(pageControllerModel.pages.Count-1);
			}else {
				UpdateCurrentPageUsingIndex(_currentPageIndex + (goingForwards ? 1 : -1));
			}
			
			return new PageEvent(PageEvent.Type.ON_CHANGE_PAGE, currentPageName);
		}

	}

}
