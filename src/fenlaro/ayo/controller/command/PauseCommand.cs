/*
 * Handles all three pause events. PAUSE and UNPAUSE set the model flag and freeze or restore
 * Time.timeScale. TOGGLE_PAUSE reads the flag and dispatches the opposite event.
 */
using fenlaro.ayo.events;
using fenlaro.ayo.model;
using robotlegs.bender.extensions.commandCenter.api;
using robotlegs.bender.extensions.eventDispatcher.api;
using UnityEngine;

namespace fenlaro.ayo.controller.command
{
	public class PauseCommand : ICommand
	{
		[Inject]
		public PausedEvent evt;
		[Inject]
		public AyoModel model;
		[Inject]
		public IEventDispatcher dispatcher;

		public void Execute()
		{
			switch((PausedEvent.Type) evt.type)
			{
			case PausedEvent.Type.PAUSE:
				this.model.Paused = true;
				Time.timeScale = 0;
				break;
			case PausedEvent.Type.TOGGLE_PAUSE:
				// The toggle re-enters this command through the command map instead of changing
				// state itself.
				dispatcher.Dispatch(new PausedEvent(this.model.Paused ? PausedEvent.Type.UNPAUSE : PausedEvent.Type.PAUSE));
				break;
			case PausedEvent.Type.UNPAUSE:
				this.model.Paused = false;
				Time.timeScale = 1;
				break;
			}
		}
	}
}
