using strange.extensions.signal.impl;

namespace BravoNor.Social
{
	/// <summary>
	/// The friends and invitations are in the social databases, so the friends screen can be shown.
	/// </summary>
	public class TryDisplayFriendsScreenSignal : Signal
	{
	}
}
