/*
 * Runs on ON_CHANGE_PAGE and records the event's page name in the history model, which pushes the
 * page being left onto the history stack.
 */
using robotlegs.bender.extensions.commandCenter.api;
using robotlegs.bender.extensions.eventDispatcher.api;

using dorlavan.extensions.pagecontroller.api;
using dorlavan.extensions.pagecontroller.api.events;


namespace dorlavan.extensions.pagecontroller.impl.controller.command {
	public class PageControllerUpdateHistoryCommand : ICommand {

		public PageControllerUpdateHistoryCommand(){}
		
		[Inject]
		public PageEvent pageEvent;
		
		[Inject]
		public IPageControllerHistoryModel model;
		
		public void Execute(){
			UnityEngine.Debug.Log("adding to history: " + pageEvent.pageName);
			this.model.AddHistory(pageEvent.pageName);
		}

	}

}
