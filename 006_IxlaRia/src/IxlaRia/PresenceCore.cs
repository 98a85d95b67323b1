/*
 * A signal that carries a UserPresence, and a command that adds that meaning to UserPresenceMap.
 * If the StatusID is already present, the existing meaning is kept and the newcomer is only
 * logged.
 */
using Carrot;
using strange.extensions.signal.impl;
using UnityEngine;

namespace IxlaRia
{
	public class SocialPresenceAddCustomMeaningSignal : Signal <UserPresence>
	{
		// Empty on PURPOSE!
	}

	public class SocialPresenceAddCustomMeaningCommand : strange.extensions.command.impl.Command
	{
		[Inject]
		public UserPresence PresenceMeaning { get; set; }

		[Inject]
		public UserPresenceMap UserPresenceMap { get; set; }

		public override void Execute ()
		{
			UserPresenceMap.Add (PresenceMeaning);
		}
	}
}
