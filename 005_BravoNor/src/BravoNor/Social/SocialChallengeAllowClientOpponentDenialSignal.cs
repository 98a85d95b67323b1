using System;
using IxlaRia;
using strange.extensions.signal.impl;

namespace BravoNor.Social
{
	/// <summary>
	/// Asks the game whether it can play the friend: the game calls the payload's action to refuse.
	/// </summary>
	public class SocialChallengeAllowClientOpponentDenialSignal : Signal<FriendRecord, Action>
	{
	}
}
