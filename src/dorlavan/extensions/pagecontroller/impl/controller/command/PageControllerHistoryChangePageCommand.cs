/*
 * Handles the history BACK event: it logs the stored history, pops the latest entry and dispatches
 * CHANGE_PAGE for it, so the normal page command does the navigation.
 */
using System;
using robotlegs.bender.extensions.commandCenter.api;
using robotlegs.bender.extensions.eventDispatcher.api;

using dorlavan.extensions.pagecontroller.api;
using dorlavan.extensions.pagecontroller.api.events;

namespace dorlavan.extensions.pagecontroller.impl.controller.command {

	public class PageControllerHistoryChangePageCommand : ICommand {
	
		[Inject]
		public IPageControllerHistoryModel historyModel;
		[Inject]		
		public IEventDispatcher dispatcher; 
		
		public PageControllerHistoryChangePageCommand(){}
		
		public void Execute(){
			UnityEngine.Debug.Log("Execute page histroy back");
			foreach (object pageName in historyModel.History) {
				UnityEngine.Debug.Log("History item: " + pageName);
			}
			// On empty history this dispatches a null page name, which the page command ignores.
			dispatcher.Dispatch(new PageEvent(PageEvent.Type.CHANGE_PAGE, historyModel.PopHistory()));
		}

	}

}
