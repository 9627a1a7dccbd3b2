/*
 * Payload-free event whose type names the pause action: pause, unpause or toggle.
 */
using System;
using robotlegs.bender.extensions.eventDispatcher.impl;

namespace fenlaro.ayo.events
{
	public class PausedEvent : Event
	{
		public enum Type
		{
			PAUSE,
			UNPAUSE,
			TOGGLE_PAUSE
		}

		public PausedEvent (PausedEvent.Type type) : base (type)
		{
		}
	}
}
