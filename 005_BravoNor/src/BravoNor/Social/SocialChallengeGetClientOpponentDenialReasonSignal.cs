using System;
using IxlaRia;
using strange.extensions.signal.impl;

namespace BravoNor.Social
{
	/// <summary>
	/// Asks the game why it cannot play the friend: the game passes the reason's text key to the payload's action.
	/// </summary>
	public class SocialChallengeGetClientOpponentDenialReasonSignal : Signal<FriendRecord, Action<string>>
	{
	}
}
