/*
 * Holds the ordered page list, where names may repeat and which the state model indexes into, plus
 * the type of an optional custom command for page changes. Setting that type dispatches
 * SET_CHANGE_PAGE_COMMAND so PageMappingCommand can remap ON_CHANGE_PAGE.
 */
using System;
using System.Collections.Generic;
using robotlegs.bender.extensions.eventDispatcher.api;

using dorlavan.extensions.pagecontroller.api;
using dorlavan.extensions.pagecontroller.impl.events;

namespace dorlavan.extensions.pagecontroller.impl.model {
	
	public class PageControllerModel : IPageControllerModel {

		private List<object> _pages; 
		private Type _changePageCommand;
		
		public PageControllerModel() {
			_pages = new List<object>();
		}
		
		[Inject]
		public IEventDispatcher dispatcher {get;set;}

		public void AddPages (object[] pageEvents)
		{
			foreach (object value in pageEvents) {
				this.AddPage(value);
			}
		}

		public void AddPage (object pageEvent)
		{
			_pages.Add(pageEvent);
		}

		public void AddPage (object pageEvent, int index)
		{
			// index may range from 0 to the current count; List.Insert throws outside that.
			_pages.Insert(index, pageEvent);
		}

		public void RemovePages (object[] pageEvents)
		{
			foreach (object value in pageEvents) {
				RemovePage(value);
			}
		}

		public void RemovePage (object pageEvent)
		{
			this.RemovePage(pageEvent, 1);
		}

		/// <summary>
		/// Removes only the occurrance-th match, counting from 1; 0, or a number above the match
		/// count, removes nothing.
		/// </summary>
		public void RemovePage (object pageEvent, int occurrance)
		{
			
			int count = 0;
			int poxInList = 0;

			foreach(object value in _pages){
				
				if (object.Equals(pageEvent, value)) {
					if (++count == occurrance) {
						_pages.RemoveAt(poxInList);
						// Leaving the loop right after RemoveAt matters, since a List enumerator
						// throws once the list has changed.
						break;
					}
				}
				
				poxInList ++;
			}
			
		}

		public void RemovePage(int index){
			_pages.RemoveAt(index);
		}

		public void RemoveAllPages(){
			while(_pages.Count > 0) {
				_pages.RemoveAt (0);
			}
		}
		
		public List<object> pages {
			get { return _pages; }
		}
		
		public Type changePageCommand {
			get { return _changePageCommand; }
		}

		public void SetChangePageCommand<T>() {
			this._changePageCommand = typeof(T);
			dispatcher.Dispatch(new PageMappingEvent(PageMappingEvent.Type.SET_CHANGE_PAGE_COMMAND));
		}

	}

}
