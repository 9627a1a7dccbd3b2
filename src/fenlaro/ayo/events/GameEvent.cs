/*
 * Payload-free event; BoardView dispatches GAME_OVER when a win or draw step plays.
 */
using System;
using robotlegs.bender.extensions.eventDispatcher.impl;

namespace fenlaro.ayo.events
{
	public class GameEvent : Event
	{
		public enum Type
		{
			GAME_OVER
		}

		public GameEvent (GameEvent.Type type) : base (type)
		{
		}
	}
}
