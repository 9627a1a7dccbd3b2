/*
 * Wires the page controller into a Robotlegs context. It maps the page models as singletons and
 * routes every navigation PageEvent type to one page command. The mapping event rebuilds the
 * change-page mappings, ON_CHANGE_PAGE feeds the history model, and the history BACK event becomes
 * a page change. Any view implementing IPageView gets a PageMediator.
 */
using robotlegs.bender.extensions.commandCenter.api;
using robotlegs.bender.extensions.mediatorMap.api;
using robotlegs.bender.extensions.eventCommandMap.api;
using robotlegs.bender.framework.api;

using dorlavan.extensions.pagecontroller.api;
using dorlavan.extensions.pagecontroller.api.events;
using dorlavan.extensions.pagecontroller.impl.controller.command;
using dorlavan.extensions.pagecontroller.impl.events;
using dorlavan.extensions.pagecontroller.impl.model;

namespace dorlavan.extensions.pagecontroller {

	public class PageControllerExtension : IExtension {

		public void Extend(IContext context) {
			
			// Both maps are fetched from the injector, so their extensions have to be installed
			// before Extend runs.
			var mediatorMap = context.injector.GetInstance<IMediatorMap>();
			var commandMap = context.injector.GetInstance<IEventCommandMap>();
			
			// Models
			context.injector.Map<IPageControllerModel>().ToSingleton<PageControllerModel>(false);
			context.injector.Map<IPageControllerStateModel>().ToSingleton<PageControllerStateModel>(false);
			context.injector.Map<IPageControllerHistoryModel>().ToSingleton<PageControllerHistoryModel>(false);

			// All six navigation types share one command, which branches on the event's type.
			commandMap.Map(PageEvent.Type.NEXT_PAGE).ToCommand<PageControllerPageCommand>();
			commandMap.Map(PageEvent.Type.BACK_PAGE).ToCommand<PageControllerPageCommand>();
			commandMap.Map(PageEvent.Type.CHANGE_PAGE).ToCommand<PageControllerPageCommand>();
			commandMap.Map(PageEvent.Type.DESTROY_PAGE).ToCommand<PageControllerPageCommand>();
			commandMap.Map(PageEvent.Type.RELOAD_CURRENT_PAGE).ToCommand<PageControllerPageCommand>();
			commandMap.Map(PageEvent.Type.UPDATE_INDEX).ToCommand<PageControllerPageCommand>();
			// Fired when a custom change-page command is set, so ON_CHANGE_PAGE can be remapped at
			// run time.
			commandMap.Map(PageMappingEvent.Type.SET_CHANGE_PAGE_COMMAND).ToCommand<PageMappingCommand>();
			
			// Set commands for meditators
			commandMap.Map(PageEvent.Type.ON_CHANGE_PAGE).ToCommand<PageControllerUpdateHistoryCommand>();

			// set commands for history model
			commandMap.Map(PageHistoryEvent.Type.BACK).ToCommand<PageControllerHistoryChangePageCommand>();
			
			// Set mediators
			mediatorMap.Map(typeof(IPageView)).ToMediator(typeof(impl.view.mediator.PageMediator));

		}          

	}

}
