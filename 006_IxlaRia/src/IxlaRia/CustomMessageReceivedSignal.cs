/*
 * Signal whose single payload is an incoming NimbleBridge_CustomMessage.
 */
using strange.extensions.signal.impl;

namespace IxlaRia
{
	public class CustomMessageReceivedSignal : Signal<NimbleBridge_CustomMessage>
	{
	}
}
