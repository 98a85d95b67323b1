/*
 * Signal whose payload is a FriendRecord and a message string.
 */
using strange.extensions.signal.impl;

namespace IxlaRia
{
	public class ChannelMessageSendSignal : Signal<FriendRecord, string>
	{}
}
