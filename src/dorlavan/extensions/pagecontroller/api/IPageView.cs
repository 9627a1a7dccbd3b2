using UnityEngine;

namespace dorlavan.extensions.pagecontroller.api {

	/// <summary>
	/// A view that belongs to a page. PageControllerExtension gives each one a PageMediator.
	/// </summary>
	public interface IPageView {

		GameObject gameObject { get; }

	}

}
