using dorlavan.extensions.pagecontroller.api.events;

namespace dorlavan.extensions.pagecontroller.api {

	public interface IPageControllerStateModel {

		object currentPageName { get; }

		bool UpdateCurrentPage(object pageName, int occurrence);

		void UpdateIndexOfCurrentPage();

		PageEvent GotoAdjacentPage(bool goingForwards);

	}

}
