using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// The player's Facebook friends were fetched into the friends database.
	/// </summary>
	public class OnFacebookFriendsFetchedSignal : Signal
	{
	}
}
