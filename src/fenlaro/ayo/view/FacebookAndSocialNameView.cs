/*
 * Shows a greeting in the attached Text, built from either a Facebook user's details or the
 * platform social user's name, and falls back to a fixed message when neither login is active.
 * GotDetails and NoDetails set the Facebook state, and the LoggedIn setter sets the social state.
 * Each of these stores its flag and cached text, then calls UpdateText. Facebook text always takes
 * priority over social text when both are logged in. Awake must run first, because UpdateText
 * writes to the Text found there.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using robotlegs.bender.platforms.unity.extensions.mediatorMap.impl;
using fenlaro.extensions.facebook.api;
using fenlaro.extensions.social.api;

namespace fenlaro.ayo.view
{
    [RequireComponent(typeof(Text))]
    public class FacebookAndSocialNameView : View, IFacebookDetailedUserView, ISocialLoggedInView
    {
        [SerializeField]
        private string loggedInPrefix = "Welcome ";

        [SerializeField]
        private string loggedInSuffix = "!";

        [SerializeField]
        private string notLoggedInMessage = "Welcome to the game!";

        [SerializeField]
        private bool useFullName;

        private Text _text;

        private bool _facebookLoggedIn;

        private bool _socialLoggedIn;

        private string _facebookText;

        private string _socialText;

        /// <summary>
        /// Caches the Text that RequireComponent guarantees on this object; every UpdateText call
        /// depends on it.
        /// </summary>
        protected virtual void Awake()
        {
            _text = GetComponent<Text>();
        }

        public bool LoggedIn
        {
            set
            {
                _socialLoggedIn = value;
                // Only a login reads the social user name; on logout the old _socialText stays
                // cached but is hidden because _socialLoggedIn is false.
                if (value)
                {
                    _socialText = loggedInPrefix + Social.localUser.userName + loggedInSuffix;
                }
                UpdateText();
            }
        }

        public void GotDetails(FacebookDetailedUserVO user)
        {
            _facebookLoggedIn = true;

            // With firstName A and lastName B, useFullName gives "Welcome A B!" with the default
            // prefix and suffix, otherwise "Welcome A!".
            string name = (useFullName) ? user.firstName + " " + user.lastName : user.firstName;

            _facebookText = loggedInPrefix + name + loggedInSuffix;
            UpdateText();
        }

        public void NoDetails()
        {
            _facebookLoggedIn = false;
            UpdateText();
        }

        /// <summary>
        /// Picks the text by priority: Facebook greeting, then social greeting, then
        /// notLoggedInMessage.
        /// </summary>
        private void UpdateText()
        {
            if (_facebookLoggedIn)
            {
                _text.text = _facebookText;
            }
            else if (_socialLoggedIn)
            {
                _text.text = _socialText;
            }
            else
            {
                _text.text = notLoggedInMessage;
            }
        }
    }
}
