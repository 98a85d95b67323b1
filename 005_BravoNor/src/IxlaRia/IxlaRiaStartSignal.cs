using strange.extensions.signal.impl;

namespace IxlaRia
{
    /// <summary>
    /// Dispatched by the context's Launch: runs the framework's setup commands in order.
    /// </summary>
    public class IxlaRiaStartSignal : Signal
    {
    }
}
