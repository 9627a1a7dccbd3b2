using Facebook.Unity;
using robotlegs.bender.extensions.eventDispatcher.api;
using robotlegs.bender.framework.api;
using UnityEngine;
using fenlaro.extensions.facebook.api;

namespace fenlaro.extensions.facebook.impl
{
    /// <summary>
    /// The Facebook SDK. After Init or a login the details of a signed-in user are requested; without
    /// one, empty details are received, which clears the user.
    /// </summary>
    public class FacebookService : IFacebookService
    {
        [Inject]
        public IEventDispatcher dispatcher;
        [Inject]
        public IContext context;

        public void Init()
        {
            // Init runs while the context installs; the session is reported once it has started.
            FB.Init(() => context.AfterInitializing(LoginEnded));
        }

        public void Login()
        {
            FB.LogIn(success => LoginEnded());
        }

        public void Logout()
        {
            FB.LogOut();
            LoginEnded();
        }

        private void LoginEnded()
        {
            if (FB.IsLoggedIn)
                dispatcher.Dispatch(new FacebookDetailedUserEvent(FacebookDetailedUserEvent.Type.REQUEST_DETAILS));
            else
                dispatcher.Dispatch(new FacebookDetailedUserEvent(FacebookDetailedUserEvent.Type.RECIEVED_DETAILS));
        }

        public void RequestDetails()
        {
            FB.RequestMe((firstName, lastName) => dispatcher.Dispatch(new FacebookDetailedUserEvent(
                FacebookDetailedUserEvent.Type.RECIEVED_DETAILS, new FacebookDetailedUserVO(firstName, lastName))));
        }

        public void Post(string link, string text, string title, string description, string picture)
        {
            FB.FeedShare(link, text, title, description, picture);
        }

        public void Invite(string message, string title)
        {
            FB.AppRequest(message, title);
        }

        public void SubmitScore(int score)
        {
            FB.SubmitScore(score);
        }

        public void GetScores()
        {
            FB.GetScores(scores => Debug.Log("Facebook scores: " + string.Join(", ", scores)));
        }
    }
}
