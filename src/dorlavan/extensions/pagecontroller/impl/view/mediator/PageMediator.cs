using robotlegs.bender.bundles.mvcs;
using dorlavan.extensions.pagecontroller.api;
using dorlavan.extensions.pagecontroller.api.events;

namespace dorlavan.extensions.pagecontroller.impl.view.mediator {

	/// <summary>
	/// Relays the page events of its view to the context, and destroys the view's GameObject on
	/// DESTROY_PAGE.
	/// </summary>
	public class PageMediator : Mediator {

		[Inject]
		public IPageView view {get;set;}

		public override void Initialize(){
			AddViewListener(PageEvent.Type.BACK_PAGE, Dispatch);
			AddViewListener(PageEvent.Type.NEXT_PAGE, Dispatch);
			AddViewListener(PageEvent.Type.CHANGE_PAGE, Dispatch);
			AddViewListener(PageEvent.Type.DESTROY_PAGE, Dispatch);
			AddViewListener(PageEvent.Type.RELOAD_CURRENT_PAGE, Dispatch);
			AddContextListener(PageEvent.Type.DESTROY_PAGE, DestroyPage);
		}

		private void DestroyPage(){
			UnityEngine.Object.Destroy(view.gameObject);
		}

	}

}
