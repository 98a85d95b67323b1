/*
 * Reports Facebook data as telemetry: the friend count and the player's Facebook id, each sent as
 * a one-entry string dictionary.
 */
using System.Collections.Generic;
using strange.extensions.command.impl;
using strange.extensions.signal.impl;
using UnityEngine;

namespace IxlaRia
{
	public class ProcessFBFriendsInfoCommand : Command
	{
		private const string FbFriends = "FBFriends";

		[Inject]
		public SendIxlaRiaTelemetrySignal SendIxlaRiaTelemetrySignal { private get; set; }

		[Inject]
		public IxlaRiaUser IxlaRiaUser { private get; set; }

		public override void Execute()
		{
			// A null map counts as zero friends; with three entries the event carries FBFriends =
			// "3".
			var numFbFriends = IxlaRiaUser.PersonaIDToFBNameMap != null ? IxlaRiaUser.PersonaIDToFBNameMap.Count : 0;

			SendIxlaRiaTelemetrySignal.Dispatch(GlobalTelemetryValues.TELEMETRY_USER_FB_FRIENDS, new Dictionary<string, string>
            {
                { FbFriends, numFbFriends.ToString() }
            });
		}
	}

	/// <summary>
	/// Runs after FetchFacebookUserInfoSucceededSignal, as bound in SecondaryAuthenticatorBinder.
	/// </summary>
	public class ProcessFBUserInfoCommand : Command
	{
		private const string FbID = "FBID";

		[Inject]
		public SendIxlaRiaTelemetrySignal SendIxlaRiaTelemetrySignal { private get; set; }

		[Inject]
		public IxlaRiaUser IxlaRiaUser { private get; set; }

		public override void Execute()
		{
			SendIxlaRiaTelemetrySignal.Dispatch(GlobalTelemetryValues.TELEMETRY_USER_FBID, new Dictionary<string, string>
			{
				{ FbID, IxlaRiaUser.PlayerFBId }
			});
		}
	}
}
