/*
 * Event a view dispatches to play a well; wellIndex is the index within the side whose turn it is.
 */
using System;
using robotlegs.bender.extensions.eventDispatcher.impl;


namespace fenlaro.ayo.events
{
	public class AyoActionEvent:Event
	{
		public enum Type 
		{
			USE_WELL
		}
		
		public int wellIndex;
		
		public AyoActionEvent (AyoActionEvent.Type type, int wellIndex) : base (type)
		{
			this.wellIndex = wellIndex;
		}
	}
}
