using robotlegs.bender.extensions.eventDispatcher.impl;

namespace fenlaro.extensions.facebook.api
{
    /// <summary>
    /// A feed post: the link, the share text, the title, the description and the picture.
    /// </summary>
    public class FacebookPostEvent : Event
    {
        public FacebookPostEvent(Type type, string link, string text, string title, string description, string picture) : base(type)
        {
            Link = link;
            Text = text;
            Title = title;
            Description = description;
            Picture = picture;
        }

        public string Link { get; private set; }
        public string Text { get; private set; }
        public string Title { get; private set; }
        public string Description { get; private set; }
        public string Picture { get; private set; }

        public enum Type
        {
            POST
        }
    }
}
