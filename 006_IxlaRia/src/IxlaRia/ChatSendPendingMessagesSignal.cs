using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// Sends the messages waiting for the chat channel with a friend.
	/// </summary>
	public class ChatSendPendingMessagesSignal : Signal<FriendRecord>
	{
	}
}
