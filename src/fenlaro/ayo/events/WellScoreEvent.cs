/*
 * Score event for one well's seed count; it adds the well's index on its owner's side to the
 * player and score held by the base.
 */
using System;
using robotlegs.bender.extensions.eventDispatcher.impl;

namespace fenlaro.ayo.events
{
	public class WellScoreEvent : AbstractScoreEvent
	{
		public enum Type
		{
			// Well
			UPDATED
		}

		private int _wellIndex;

		public WellScoreEvent (WellScoreEvent.Type type, int player, int wellIndex, int score) : base (type, player, score)
		{
			_wellIndex = wellIndex;
		}

		public int WellIndex { get { return _wellIndex; } }
	}
}
