/*
 * Payload-free event whose type alone says whose turn it is now, dispatched from
 * BoardView.animateTurn.
 */
using System;
using robotlegs.bender.extensions.eventDispatcher.impl;


namespace fenlaro.ayo.events
{
	public class AyoStatusEvent:Event
	{
		public enum Type 
		{
			PLAYER_1_TURN,
			PLAYER_2_TURN
		}
		
		public AyoStatusEvent (AyoStatusEvent.Type type) : base (type)
		{
		}
	}
}
