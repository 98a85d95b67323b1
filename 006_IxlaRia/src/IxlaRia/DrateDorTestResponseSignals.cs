/*
 * Test signals. CheatTestRegistrationResponseSignal carries the test response string.
 */
using strange.extensions.signal.impl;

namespace IxlaRia
{
    public class CheatTestRegistrationResponseSignal : Signal<string>
    {

    }

    public class CheatCloseRegistrationSuccessViewSignal : Signal
    {

    }
}
