/*
 * Score event for a pot total; BoardView sends it with the pot owner's number (1 or 2) and the new
 * pot count.
 */
using System;
using robotlegs.bender.extensions.eventDispatcher.impl;

namespace fenlaro.ayo.events
{
	public class TotalScoreEvent : AbstractScoreEvent
	{
		public enum Type
		{
			// Total
			UPDATED
		}

		public TotalScoreEvent (TotalScoreEvent.Type type, int player, int score) : base (type, player, score)
		{
		}
	}
}
