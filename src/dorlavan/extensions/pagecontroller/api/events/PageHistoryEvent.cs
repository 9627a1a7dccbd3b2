/*
 * Requests a step back through page history; BACK is its only type and it carries no data.
 */
using System;
using robotlegs.bender.framework.api;
using robotlegs.bender.extensions.eventDispatcher.impl;

namespace dorlavan.extensions.pagecontroller.api.events {
	public class PageHistoryEvent : Event {

		public enum Type{
			BACK
		}

		public PageHistoryEvent(Type type) : base(type){}

	}

}
