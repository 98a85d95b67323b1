/*
 * Signal carrying a friend record and a callback that receives a string.
 */
using strange.extensions.command.impl;
using strange.extensions.signal.impl;

namespace IxlaRia
{
	public class SocialChallengeGetClientOpponentDenialReasonSignal : Signal<FriendRecord, System.Action<string>>
	{}
}
