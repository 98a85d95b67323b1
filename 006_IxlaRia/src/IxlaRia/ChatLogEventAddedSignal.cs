/*
 * Carries each chat event record added to one friend's log.
 */
using strange.extensions.signal.impl;

namespace IxlaRia
{
	public class ChatLogEventAddedSignal : Signal<ChatEventRecord>
	{
	}
}
