using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// Opens the chat with a friend.
	/// </summary>
	public class ChatShowViewSignal : Signal<FriendRecord>
	{
	}
}
