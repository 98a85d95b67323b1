using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// Cheat: adds (0) or removes (1) an invitation entry on the friends screen.
	/// </summary>
	public class FriendScreenCheatAddEntrySignal : Signal<int>
	{
	}
}
