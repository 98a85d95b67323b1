/*
 * Parameterless signal dispatched by NimbleMessagingService after a successful first connect or
 * retry.
 */
namespace IxlaRia
{
    public class MessagingServiceConnectedSignal : strange.extensions.signal.impl.Signal
    {
    }
}
