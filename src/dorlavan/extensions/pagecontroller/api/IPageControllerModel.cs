using System;
using System.Collections.Generic;

namespace dorlavan.extensions.pagecontroller.api {

	public interface IPageControllerModel {

		List<object> pages { get; }

		Type changePageCommand { get; }

		void AddPage(object pageEvent);

		void SetChangePageCommand<T>();

	}

}
