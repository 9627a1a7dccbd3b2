using fenlaro.extensions.facebook.api;

namespace fenlaro.extensions.facebook.impl
{
    /// <summary>
    /// The signed-in user's details, or null when nobody is signed in.
    /// </summary>
    public class FacebookModel : IFacebookModel
    {
        public FacebookDetailedUserVO user { get; set; }
    }
}
