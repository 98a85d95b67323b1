using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// A chat event came in; the flag tells whether it is an old message.
	/// </summary>
	public class OnChatMessageReceivedSignal : Signal<ChatEventRecord, bool>
	{
	}
}
