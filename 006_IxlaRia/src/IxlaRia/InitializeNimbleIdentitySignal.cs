/*
 * Declares a parameterless StrangeIoC signal that carries no data when dispatched.
 */
using strange.extensions.signal.impl;

namespace IxlaRia {
    public class InitializeNimbleIdentitySignal : Signal {}
}
