namespace dorlavan.extensions.pagecontroller.api {

	public interface IPageControllerHistoryModel {

		object[] History { get; }

		void AddHistory(object page);

		object PopHistory();

	}

}
