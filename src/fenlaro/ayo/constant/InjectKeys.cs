/*
 * Defines one enum value, CANVAS, for use as a named key.
 */
namespace fenlaro.ayo.constant {
    public enum InjectKeys
    {
        CANVAS
    }
}
