/*
 * Signal carrying a parameterless callback, registered as a singleton in SocialInterfaceBinders.
 */
using strange.extensions.command.impl;
using strange.extensions.signal.impl;

namespace IxlaRia
{
	public class SocialChallengeAllowClientOverrideSignal : Signal<System.Action>
	{}
}
