using robotlegs.bender.bundles.mvcs;
using fenlaro.extensions.facebook.api;

namespace fenlaro.extensions.facebook.impl
{
    /// <summary>
    /// Gives the view the user's details, or none, when it appears and on each ON_REQUEST_DETAILS.
    /// </summary>
    public class FacebookDetailedUserMediator : Mediator
    {
        [Inject]
        public IFacebookDetailedUserView view;
        [Inject]
        public IFacebookModel model;

        public override void Initialize()
        {
            Show(model.user);
            AddContextListener<FacebookDetailedUserEvent>(FacebookDetailedUserEvent.Type.ON_REQUEST_DETAILS, e => Show(e.User));
        }

        private void Show(FacebookDetailedUserVO user)
        {
            if (user != null)
                view.GotDetails(user);
            else
                view.NoDetails();
        }
    }
}
