/*
 * Runs every navigation PageEvent against the state model and usually dispatches a follow-up, so
 * one request becomes a chain. CHANGE_PAGE selects the page and dispatches RELOAD_CURRENT_PAGE,
 * which dispatches ON_CHANGE_PAGE with the current name. Before each follow-up it may dispatch
 * DESTROY_PAGE, depending on the triggering event's autoDestroyPage flag.
 */
using UnityEngine;
using robotlegs.bender.extensions.commandCenter.api;
using robotlegs.bender.extensions.eventDispatcher.api;
using dorlavan.extensions.pagecontroller.api;
using dorlavan.extensions.pagecontroller.api.events;


namespace dorlavan.extensions.pagecontroller.impl.controller.command {

	public class PageControllerPageCommand : ICommand {

		public PageControllerPageCommand(){}
		
		[Inject]
		public IPageControllerStateModel stateModel{get;set;}
		
		[Inject]
		public PageEvent pageEvent {get;set;}
		
		[Inject]		
		public IEventDispatcher dispatcher {get;set;}
		
		public void Execute(){
			
			
			//-----------------------------------
			// Create the new event using
			// the command type
			//-----------------------------------
			PageEvent newEvent = null;
			
			if (pageEvent.type is PageEvent.Type) {
				
				switch ((PageEvent.Type)pageEvent.type) {
					
					
						
					case PageEvent.Type.BACK_PAGE:
						// GotoAdjacentPage already returns an ON_CHANGE_PAGE event, so back and
						// next skip the reload step.
						newEvent = stateModel.GotoAdjacentPage(false);
						break;
					case PageEvent.Type.NEXT_PAGE:
						newEvent = stateModel.GotoAdjacentPage(true);
						break;
							
					case PageEvent.Type.CHANGE_PAGE:
						
						// Asking for no page, or for the page already shown, ends here with
						// nothing dispatched.
						if (pageEvent.pageName == null || Equals(pageEvent.pageName, stateModel.currentPageName)) {
							return;
						}
						// A name missing from the page list, or with fewer matches than
						// occurrence, leaves the state unchanged and stops the chain.
						if (!stateModel.UpdateCurrentPage(pageEvent.pageName, pageEvent.occurrence)) {
							return;
						}
							
						newEvent = new PageEvent(PageEvent.Type.RELOAD_CURRENT_PAGE,false);
						break;
						
					case PageEvent.Type.RELOAD_CURRENT_PAGE:
						newEvent = new PageEvent(PageEvent.Type.ON_CHANGE_PAGE, stateModel.currentPageName, false);
						break;
						
					// DESTROY_PAGE and UPDATE_INDEX leave newEvent null, so nothing more is
					// dispatched for them.
					case PageEvent.Type.DESTROY_PAGE:
						break;

					case PageEvent.Type.UPDATE_INDEX:
						stateModel.UpdateIndexOfCurrentPage();
						break;
						
				}
			
			} else if (pageEvent.type != stateModel.currentPageName) {
				CheckForDestroyPage();
				stateModel.UpdateCurrentPage(pageEvent.type, pageEvent.occurrence);
			}
			
			
			
			if (newEvent != null) {
				CheckForDestroyPage();
				dispatcher.Dispatch(newEvent);
			}

		}
		
		
		/// <summary>
		/// Reads the flag of the event that triggered this command, not of the follow-up being
		/// sent.
		/// </summary>
		protected void CheckForDestroyPage(){
			if (pageEvent.autoDestroyPage) {
				dispatcher.Dispatch( new PageEvent(PageEvent.Type.DESTROY_PAGE));
			}
		}

	}

}
