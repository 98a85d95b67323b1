using strange.extensions.signal.impl;

namespace IxlaRia
{
    /// <summary>
    /// Tells the game what happened to one of the social views.
    /// </summary>
    public class SocialViewStatusEventSignal : Signal<SocialViewStatusParams>
    {
    }
}
