/*
 * Holds the detailed Facebook user value object in one read-write property.
 */
namespace fenlaro.extensions.facebook.api
{
    public interface IFacebookModel
    {
        FacebookDetailedUserVO user { get; set; }
    }
}
