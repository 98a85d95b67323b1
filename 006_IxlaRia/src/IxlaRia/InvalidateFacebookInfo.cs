/*
 * Clears cached Facebook data in shared static user state: the friend map, player name and picture
 * URL.
 */
using strange.extensions.command.impl;
using strange.extensions.signal.impl;
using UnityEngine;

using System.Collections.Generic;

namespace IxlaRia
{
	public class InvalidateFacebookInfoSignal : Signal
	{
	}

	public class InvalidateFacebookInfoCommand : Command
	{
		[Inject]
		public IxlaRiaUser IxlaRiaUser { get; set; }

		public override void Execute()
		{
			// Replaced with a new dictionary, so any holder of the old map keeps its old entries.
			IxlaRiaUser.StaticPersonaIDToFBNameMap = new Dictionary<string, string>();
			IxlaRiaUser.StaticPlayerFBName = string.Empty;
			IxlaRiaUser.StaticPlayerFBPicUrl = string.Empty;
		}
	}
}
