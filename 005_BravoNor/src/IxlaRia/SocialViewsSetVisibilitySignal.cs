using strange.extensions.signal.impl;

namespace IxlaRia
{
    /// <summary>
    /// Shows, hides or toggles one layer of the social views.
    /// </summary>
    public class SocialViewsSetVisibilitySignal : Signal<SocialViewLayer, SocialViewVisibilityParams>
    {
    }
}
