using UnityEngine;
using robotlegs.bender.platforms.unity.extensions.mediatorMap.impl;
using fenlaro.extensions.facebook.api;

namespace fenlaro.extensions.facebook.impl
{
    /// <summary>
    /// Login and logout buttons: the one that applies shows.
    /// </summary>
    public class FacebookLoginView : EventView, IFacebookLoginView
    {
        [SerializeField]
        private GameObject loginButton;

        [SerializeField]
        private GameObject logoutButton;

        public void Login()
        {
            dispatcher.Dispatch(new FacebookEvent(FacebookEvent.Type.LOGIN));
        }

        public void Logout()
        {
            dispatcher.Dispatch(new FacebookEvent(FacebookEvent.Type.LOGOUT));
        }

        public void SetLoggedIn(bool loggedIn)
        {
            loginButton.SetActive(!loggedIn);
            logoutButton.SetActive(loggedIn);
        }
    }
}
