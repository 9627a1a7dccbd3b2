/*
 * Tells the context that a custom change-page command type was set; it carries no data.
 */
using robotlegs.bender.framework.api;
using robotlegs.bender.extensions.eventDispatcher.impl;

namespace dorlavan.extensions.pagecontroller.impl.events {

	public class PageMappingEvent : Event {

		public enum Type{
			SET_CHANGE_PAGE_COMMAND
		}

		public PageMappingEvent(Type type) : base(type){}

	}

}
