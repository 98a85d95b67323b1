using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// The number of inbound friend invitations changed.
	/// </summary>
	public class OnNumberOfInvitesChangedSignal : Signal<int>
	{
	}
}
