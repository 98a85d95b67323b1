using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// The friends list was fetched.
	/// </summary>
	public class FriendsFetchedSucessfullySignal : Signal
	{
	}
}
