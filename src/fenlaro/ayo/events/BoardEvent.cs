/*
 * Event for board loading; the board argument defaults to null, so the event can be built without
 * one.
 */
using System;
using robotlegs.bender.extensions.eventDispatcher.impl;
using fenlaro.ayo.vo;

namespace fenlaro.ayo.events
{
	public class BoardEvent : Event
	{
		public enum Type
		{
			LOAD_BOARD,
			REQUEST_LOAD
		}

		public BoardVO board;

		public BoardEvent (BoardEvent.Type type, BoardVO board = null) : base (type)
		{
			this.board = board;
		}
	}
}
