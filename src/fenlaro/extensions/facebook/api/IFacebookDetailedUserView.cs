/*
 * Implementers are told either GotDetails with a user object, or NoDetails.
 */
using UnityEngine;
using UnityEngine.UI;

namespace fenlaro.extensions.facebook.api
{
    public interface IFacebookDetailedUserView
    {
        void GotDetails(FacebookDetailedUserVO user);
        void NoDetails();
    }
}
