using strange.extensions.signal.impl;

namespace IxlaRia
{
    /// <summary>
    /// Starts the social services in the given configuration (SocialStartCommand).
    /// </summary>
    public class SocialStartSignal : Signal<SocialStartConfig>
    {
    }
}
