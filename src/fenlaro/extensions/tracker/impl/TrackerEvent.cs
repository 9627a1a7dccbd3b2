using robotlegs.bender.extensions.eventDispatcher.impl;

namespace fenlaro.extensions.tracker.impl
{
	/// <summary>
	/// The answer of the tracker server; TRACKED carries the notice.
	/// </summary>
	public class TrackerEvent : Event
	{
		public enum Type
		{
			TRACKED,
			UNTRACKED,
			UNKNOWN
		}

		public TrackerEvent(Type type) : base(type)
		{
		}

		public TrackerEvent(Type type, TrackerMessageVO message) : base(type)
		{
			this.message = message;
		}

		public TrackerMessageVO message { get; private set; }
	}
}
