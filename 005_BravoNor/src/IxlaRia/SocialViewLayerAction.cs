/*
 * Names the three ways a social view layer's visibility can be changed.
 */
namespace IxlaRia
{
    public enum SocialViewLayerAction
    {
        Show,
        Hide,
        Toggle
    }
}
