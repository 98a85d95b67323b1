using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// Deletes all of the player's inbox messages.
	/// </summary>
	public class InboxClearInboxMessagesSignal : Signal
	{
	}
}
