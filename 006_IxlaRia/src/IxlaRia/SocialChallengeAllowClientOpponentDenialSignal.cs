/*
 * Signal carrying a friend record and a parameterless callback.
 */
using strange.extensions.command.impl;
using strange.extensions.signal.impl;

namespace IxlaRia
{
	public class SocialChallengeAllowClientOpponentDenialSignal : Signal<FriendRecord, System.Action>
	{}
}
