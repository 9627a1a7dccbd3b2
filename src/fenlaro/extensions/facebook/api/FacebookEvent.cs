using robotlegs.bender.extensions.eventDispatcher.impl;

namespace fenlaro.extensions.facebook.api
{
    public class FacebookEvent : Event
    {
        public FacebookEvent(Type type) : base(type) { }

        public enum Type
        {
            LOGIN,
            LOGOUT
        }
    }
}
