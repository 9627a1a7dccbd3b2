using robotlegs.bender.extensions.eventDispatcher.impl;

namespace fenlaro.extensions.facebook.api
{
    /// <summary>
    /// An app request to friends with its message and title.
    /// </summary>
    public class FacebookInviteEvent : Event
    {
        public FacebookInviteEvent(Type type, string message, string title) : base(type)
        {
            Message = message;
            Title = title;
        }

        public string Message { get; private set; }
        public string Title { get; private set; }

        public enum Type
        {
            INVITE_FRIENDS
        }
    }
}
