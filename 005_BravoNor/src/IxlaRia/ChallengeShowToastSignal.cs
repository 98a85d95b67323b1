using strange.extensions.signal.impl;

namespace IxlaRia
{
    /// <summary>
    /// Strange signal carrying a single string payload to its listeners.
    /// </summary>
    public class ChallengeShowToastSignal : Signal<string>
    {
    }
}
