/*
 * Event that carries a FacebookDetailedUserVO between the Facebook commands and mediators; the
 * type says whether details are requested or received.
 */
using robotlegs.bender.extensions.eventDispatcher.api;
using robotlegs.bender.extensions.eventDispatcher.impl;
using System;

namespace fenlaro.extensions.facebook.api
{
    public class FacebookDetailedUserEvent : Event
    {
        /// <summary>
        /// Used for requests; User stays null with this constructor.
        /// </summary>
        public FacebookDetailedUserEvent(Type type) : base(type) { }

        public FacebookDetailedUserEvent(Type type, FacebookDetailedUserVO user) : base(type)
        {
            _user = user;
        }

        public FacebookDetailedUserVO User
        {
            get { return _user; }
        }

        private FacebookDetailedUserVO _user;

        public enum Type
        {
            RECIEVED_DETAILS,
            REQUEST_DETAILS,
            ON_REQUEST_DETAILS
        }
    }
}
