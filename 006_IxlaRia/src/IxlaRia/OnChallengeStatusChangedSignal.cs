using strange.extensions.signal.impl;

namespace IxlaRia
{
    public class OnChallengeStatusChangedSignal : Signal<ChallengeState>
    {
    }
}
