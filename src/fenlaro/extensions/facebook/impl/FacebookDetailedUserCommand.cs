using robotlegs.bender.extensions.commandCenter.api;
using robotlegs.bender.extensions.eventDispatcher.api;
using fenlaro.extensions.facebook.api;

namespace fenlaro.extensions.facebook.impl
{
    /// <summary>
    /// REQUEST_DETAILS asks the SDK for the user's names; RECIEVED_DETAILS stores the user, or none,
    /// and announces it with ON_REQUEST_DETAILS.
    /// </summary>
    public class FacebookDetailedUserCommand : ICommand
    {
        [Inject]
        public FacebookDetailedUserEvent evt;
        [Inject]
        public IFacebookService service;
        [Inject]
        public IFacebookModel model;
        [Inject]
        public IEventDispatcher dispatcher;

        public void Execute()
        {
            if ((FacebookDetailedUserEvent.Type)evt.type == FacebookDetailedUserEvent.Type.REQUEST_DETAILS)
            {
                service.RequestDetails();
                return;
            }
            model.user = evt.User;
            dispatcher.Dispatch(new FacebookDetailedUserEvent(FacebookDetailedUserEvent.Type.ON_REQUEST_DETAILS, evt.User));
        }
    }
}
