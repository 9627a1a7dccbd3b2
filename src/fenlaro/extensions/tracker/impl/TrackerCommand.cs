using robotlegs.bender.extensions.commandCenter.api;

namespace fenlaro.extensions.tracker.impl
{
	/// <summary>
	/// Records the answer in the model; UNKNOWN leaves what was stored.
	/// </summary>
	public class TrackerCommand : ICommand
	{
		[Inject]
		public TrackerEvent trackerEvent;

		[Inject]
		public TrackerModel model;

		public void Execute()
		{
			if (trackerEvent.type.Equals(TrackerEvent.Type.TRACKED)) {
				model.Tracked = true;
				model.Message = trackerEvent.message;
			} else if (trackerEvent.type.Equals(TrackerEvent.Type.UNTRACKED)) {
				model.Tracked = false;
			}
		}
	}
}
