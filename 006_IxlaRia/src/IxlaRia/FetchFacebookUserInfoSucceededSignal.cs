/*
 * Parameterless signal for a successful Facebook user info fetch. It carries no data.
 */
using Carrot;
using strange.extensions.command.impl;

namespace IxlaRia
{
    public class FetchFacebookUserInfoSucceededSignal : strange.extensions.signal.impl.Signal
    {
    }
}
