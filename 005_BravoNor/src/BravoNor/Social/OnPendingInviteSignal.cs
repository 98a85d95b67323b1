using strange.extensions.signal.impl;

namespace BravoNor.Social
{
	/// <summary>
	/// The number of pending friend invitations changed (SocialService.GetPendingInvitesCount).
	/// </summary>
	public class OnPendingInviteSignal : Signal
	{
	}
}
