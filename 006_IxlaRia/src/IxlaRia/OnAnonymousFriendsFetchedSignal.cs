using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// The friends list was fetched into the friends database.
	/// </summary>
	public class OnAnonymousFriendsFetchedSignal : Signal
	{
	}
}
