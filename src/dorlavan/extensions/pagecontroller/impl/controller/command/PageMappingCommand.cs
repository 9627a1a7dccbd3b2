/*
 * Rebuilds the ON_CHANGE_PAGE mappings after a custom change-page command is set: it removes them
 * all, maps the model's command type if one exists, then maps the history updater again so history
 * keeps being recorded.
 */
using System;
using robotlegs.bender.framework.api;
using robotlegs.bender.extensions.commandCenter.api;
using robotlegs.bender.extensions.eventCommandMap.api;
using dorlavan.extensions.pagecontroller.api;
using dorlavan.extensions.pagecontroller.api.events;


namespace dorlavan.extensions.pagecontroller.impl.controller.command {
	
	public class PageMappingCommand : ICommand {

		public PageMappingCommand(){}

		[Inject]
		public IPageControllerModel model {get;set;}
		
		[Inject]
		public IEventCommandMap commandMap {get;set;}

		public void Execute(){
			commandMap.Unmap(PageEvent.Type.ON_CHANGE_PAGE);
			if(this.model.changePageCommand != null){
				commandMap.Map(PageEvent.Type.ON_CHANGE_PAGE).ToCommand(this.model.changePageCommand);
			}
			commandMap.Map(PageEvent.Type.ON_CHANGE_PAGE).ToCommand<PageControllerUpdateHistoryCommand>();
		}

	}

}
