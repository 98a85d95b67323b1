using strange.extensions.signal.impl;

namespace IxlaRia
{
    public class OnChallengeMessageRecievedSignal : Signal<NimbleService_ChallengeService.ChallengeEvent>
    {
    }
}
