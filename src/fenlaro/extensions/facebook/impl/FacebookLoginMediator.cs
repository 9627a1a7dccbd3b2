using robotlegs.bender.bundles.mvcs;
using fenlaro.extensions.facebook.api;

namespace fenlaro.extensions.facebook.impl
{
    /// <summary>
    /// Relays the view's LOGIN and LOGOUT to the context, and tells the view whether a user is
    /// signed in when it appears and on each ON_REQUEST_DETAILS.
    /// </summary>
    public class FacebookLoginMediator : Mediator
    {
        [Inject]
        public IFacebookLoginView view;
        [Inject]
        public IFacebookModel model;

        public override void Initialize()
        {
            AddViewListener(FacebookEvent.Type.LOGIN, Dispatch);
            AddViewListener(FacebookEvent.Type.LOGOUT, Dispatch);
            AddContextListener<FacebookDetailedUserEvent>(FacebookDetailedUserEvent.Type.ON_REQUEST_DETAILS, e => view.SetLoggedIn(e.User != null));
            view.SetLoggedIn(model.user != null);
        }
    }
}
