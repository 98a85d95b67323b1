using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// Fetches the player's inbox messages.
	/// </summary>
	public class InboxFetchMessagesSignal : Signal
	{
	}
}
