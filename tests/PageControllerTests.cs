/*
 * Tests the page controller extension on a bare context with no scene. Pages are registered on
 * IPageControllerModel, page events are dispatched, and the resulting DESTROY_PAGE and
 * ON_CHANGE_PAGE events are recorded. A change command logs each page name together with the
 * history length it sees. Pages turns the recorded events into names, with "destroy" standing for
 * DESTROY_PAGE, and empties the list so each assertion sees only new events.
 */
using System.Collections.Generic;
using System.Linq;
using dorlavan.extensions.pagecontroller;
using dorlavan.extensions.pagecontroller.api;
using dorlavan.extensions.pagecontroller.api.events;
using dorlavan.extensions.pagecontroller.impl.view;
using robotlegs.bender.extensions.commandCenter.api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using AyoPages = fenlaro.ayo.constant.Pages;

namespace Ayo.Tests
{
	public class PageControllerTests : EngineTest
	{
		/// <summary>
		/// The list is static so the command instances created by the context can reach it, and
		/// each test must clear it before use.
		/// </summary>
		static readonly List<string> ran = new List<string>();

		public class ChangeCommand : ICommand
		{
			[Inject]
			public PageEvent evt;
			[Inject]
			public IPageControllerHistoryModel history;

			public void Execute()
			{
				// Each entry has the form "name:length", where length is the history length at the
				// time the command runs.
				ran.Add(evt.pageName + ":" + history.History.Length);
			}
		}

		List<string> Pages(List<robotlegs.bender.extensions.eventDispatcher.api.IEvent> seen)
		{
			var pages = seen.Select(e => e.type.Equals(PageEvent.Type.DESTROY_PAGE) ? "destroy" : (string)((PageEvent)e).pageName).ToList();
			seen.Clear();
			return pages;
		}

		[Fact]
		public void PageEventsStepWrapChangeReloadAndGoBackInHistory()
		{
			Start(typeof(PageControllerExtension));
			var model = Get<IPageControllerModel>();
			model.AddPage("A");
			model.AddPage("B");
			model.AddPage("C");
			ran.Clear();
			model.SetChangePageCommand<ChangeCommand>();
			var seen = Record(PageEvent.Type.ON_CHANGE_PAGE, PageEvent.Type.DESTROY_PAGE);

			dispatcher.Dispatch(new PageEvent(PageEvent.Type.CHANGE_PAGE, "B"));
			// Each change first destroys the shown page and then announces the new one.
			Assert.Equal(new[] { "destroy", "B" }, Pages(seen));
			dispatcher.Dispatch(new PageEvent(PageEvent.Type.NEXT_PAGE));
			dispatcher.Dispatch(new PageEvent(PageEvent.Type.NEXT_PAGE));
			dispatcher.Dispatch(new PageEvent(PageEvent.Type.BACK_PAGE));
			// From B, the first step goes to C and the second wraps to A, and the back step wraps
			// from A to C.
			Assert.Equal(new[] { "destroy", "C", "destroy", "A", "destroy", "C" }, Pages(seen));
			// An unregistered name produces no events at all.
			dispatcher.Dispatch(new PageEvent(PageEvent.Type.CHANGE_PAGE, "X"));
			Assert.Empty(seen);
			dispatcher.Dispatch(new PageHistoryEvent(PageHistoryEvent.Type.BACK));
			// History back shows A, the page shown before the current C.
			Assert.Equal(new[] { "destroy", "A" }, Pages(seen));
			dispatcher.Dispatch(new PageEvent(PageEvent.Type.RELOAD_CURRENT_PAGE));
			// Reload destroys and re-announces the same page.
			Assert.Equal(new[] { "destroy", "A" }, Pages(seen));

			// The change command sees the history before the history command adds to it.
			Assert.Equal(new[] { "B:0", "C:0", "A:1", "C:2", "A:2", "A:2" }, ran);
			Assert.Equal(3, Get<IPageControllerHistoryModel>().History.Length);
		}

		[Fact]
		public void TheStateAndTheHistoryFollowTheShownPage()
		{
			Start(typeof(PageControllerExtension));
			var model = Get<IPageControllerModel>();
			model.AddPage(AyoPages.MAIN_MENU);
			model.AddPage(AyoPages.GAME_PAGE);
			dispatcher.Dispatch(new PageEvent(PageEvent.Type.CHANGE_PAGE, AyoPages.MAIN_MENU));
			// Recording starts after MAIN_MENU is shown, so its own events are not counted.
			var seen = Record(PageEvent.Type.ON_CHANGE_PAGE, PageEvent.Type.DESTROY_PAGE);

			// The page shown, named again in another box, is not rebuilt.
			dispatcher.Dispatch(new PageEvent(PageEvent.Type.CHANGE_PAGE, AyoPages.MAIN_MENU));
			Assert.Empty(seen);
			// A history back with no earlier page keeps the shown page for the history.
			dispatcher.Dispatch(new PageHistoryEvent(PageHistoryEvent.Type.BACK));
			// The step moves from MAIN_MENU to GAME_PAGE, the next registered page.
			dispatcher.Dispatch(new PageEvent(PageEvent.Type.NEXT_PAGE));
			// After a step, an index update finds the page stepped to when the list shifts.
			model.pages.Insert(0, "Intro");
			dispatcher.Dispatch(new PageEvent(PageEvent.Type.UPDATE_INDEX));
			Assert.Equal(AyoPages.GAME_PAGE, Get<IPageControllerStateModel>().currentPageName);
			seen.Clear();
			dispatcher.Dispatch(new PageHistoryEvent(PageHistoryEvent.Type.BACK));
			// History back still returns to MAIN_MENU after the list was shifted.
			Assert.Equal(AyoPages.MAIN_MENU, ((PageEvent)seen.Last()).pageName);
		}

		[Fact]
		public void APageButtonSendsItsEventToTheContextAndItsPageGoesOnDestroy()
		{
			Start(typeof(PageControllerExtension));
			var model = Get<IPageControllerModel>();
			model.AddPage("A");
			model.AddPage("B");
			// The button is a child of the context root, and the frame lets the context attach to
			// its PageButtonView.
			var button = Child("Play", typeof(Button));
			button.AddComponent<PageButtonView>().pageEvent = PageButtonView.PageEventEnum.Next;
			Host.Frame(0.02f);
			var seen = Record(PageEvent.Type.ON_CHANGE_PAGE);
			button.GetComponent<Button>().onClick.Invoke();
			// The click sends a NEXT_PAGE, which shows A.
			Assert.Equal("A", ((PageEvent)seen.Single()).pageName);
			Host.Frame(0.02f);
			// One frame later no PageButtonView remains under the root, so the page change removed
			// it.
			Assert.Empty(root.GetComponentsInChildren<PageButtonView>());
		}
	}
}
