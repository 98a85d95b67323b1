/*
 * Stores game-supplied presence metadata from the signal's string payload in static user state,
 * replacing any earlier value.
 */
using strange.extensions.command.impl;
using strange.extensions.signal.impl;
using UnityEngine;

namespace IxlaRia
{
	public class SocialPresenceSetCustomMetadataSignal : Signal<string>
	{}

	public class SocialPresenceSetCustomMetadataCommand : Command
	{
		[Inject]
		public string Metadata { private get; set; }

		public override void Execute()
		{
			IxlaRiaUser.StaticGamePresenceMeta = Metadata;
		}
	}
}
