/*
 * Relays the tracker view's three result events onto the shared event dispatcher, so the rest of
 * the application can react to the tracking outcome.
 */
using robotlegs.bender.extensions.eventDispatcher.api;
using robotlegs.bender.extensions.mediatorMap.api;

namespace fenlaro.extensions.tracker.impl 
{

    public class TrackerMediator : IMediator
    {

        public TrackerMediator()
		{
		}
		
		[Inject]
		public TrackerView view { get; set; }
		
		[Inject]
		public IEventDispatcher dispatcher { get; set; }


		public void Initialize ()
		{
			view.dispatcher.AddEventListener(TrackerEvent.Type.TRACKED, dispatcher.Dispatch);
			view.dispatcher.AddEventListener(TrackerEvent.Type.UNTRACKED, dispatcher.Dispatch);
			view.dispatcher.AddEventListener(TrackerEvent.Type.UNKNOWN, dispatcher.Dispatch);
		}

		/// <summary>
		/// Each method group makes a new delegate, but delegates on the same target and method
		/// compare equal, so these removals match the handlers added in Initialize.
		/// </summary>
		public void Destroy ()
		{
			view.dispatcher.RemoveEventListener(TrackerEvent.Type.TRACKED, dispatcher.Dispatch);
			view.dispatcher.RemoveEventListener(TrackerEvent.Type.UNTRACKED, dispatcher.Dispatch);
			view.dispatcher.RemoveEventListener(TrackerEvent.Type.UNKNOWN, dispatcher.Dispatch);
		}

    }

}
