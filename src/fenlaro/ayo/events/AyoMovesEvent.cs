/*
 * Wraps a list of MoveVO records under a single event type; the list is held by reference, not
 * copied.
 */
using System;
using robotlegs.bender.extensions.eventDispatcher.impl;
using fenlaro.ayo.vo;
using System.Collections.Generic;


namespace fenlaro.ayo.events
{
	public class AyoMovesEvent:Event
	{
		public enum Type 
		{
			RECIEVED_MOVES_LIST
		}
		public List<MoveVO> moves;
		
		public AyoMovesEvent (AyoMovesEvent.Type type, List<MoveVO> moves) : base (type)
		{
			this.moves = moves;
		}
	}
}
