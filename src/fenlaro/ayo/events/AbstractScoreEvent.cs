/*
 * Base for score events: it carries a player number and a score, both set at construction and
 * exposed read-only.
 */
using System;
using robotlegs.bender.extensions.eventDispatcher.impl;

namespace fenlaro.ayo.events
{
	public abstract class AbstractScoreEvent : Event
	{
		private int _player;
		private int _score;

		public AbstractScoreEvent (Enum type, int player, int score) : base (type)
		{
			_player = player;
			_score = score;
		}

		public int Player { get { return _player; } }
		public int Score { get { return _score; } }
	}
}
