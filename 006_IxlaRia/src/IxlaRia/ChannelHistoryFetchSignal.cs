/*
 * StrangeIoC signal whose single payload is a FriendRecord.
 */
using strange.extensions.signal.impl;

namespace IxlaRia
{
	public class ChannelHistoryFetchSignal : Signal<FriendRecord>
	{}
}
