/*
 * Joins the robotlegs event-view and view contracts with a boolean SetLoggedIn call.
 */
using UnityEngine;
using UnityEngine.UI;
using robotlegs.bender.extensions.mediatorMap.api;

namespace fenlaro.extensions.facebook.api
{
    public interface IFacebookLoginView : IEventView, IView
    {
        void SetLoggedIn(bool loggedIn);
    }
}
