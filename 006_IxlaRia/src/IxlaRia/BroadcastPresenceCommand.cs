/*
 * Commands that pick the local user's presence meaning from UserPresenceMap, have IxlaRiaUser
 * build the JSON message, and send it through IxlaRiaWrapper, along with the signals that trigger
 * two of them. PresenceBroadcastCommand uses the status ID carried by its signal. The after-COPPA
 * command uses the Online meaning. The last-state command resends the presence already stored on
 * the user. The two callback-based commands call Retain before broadcasting and Release in the
 * wrapper's callback, which keeps each command alive until the broadcast reports back.
 */
using Carrot;
using strange.extensions.command.impl;
using strange.extensions.signal.impl;

namespace IxlaRia
{
	public class PresenceBroadcastAfterCoppaCommand : strange.extensions.command.impl.Command
	{
		[Inject]
		public IxlaRiaUser IxlaRiaUser { get; set; }

		[Inject]
		public IxlaRiaWrapper IxlaRiaWrapper { get; set; }

		[Inject]
		public UserPresenceMap UserPresenceMap { get; set; }

		public override void Execute ()
		{
			// Without a callback or Retain, this command finishes as soon as the broadcast is
			// requested.
			IxlaRiaUser.PlayerPresence = UserPresenceMap.Find (UserPresenceStandardStatusID.Online);
			string json = IxlaRiaUser.BuildUserPresenceMessage ();
			IxlaRiaWrapper.BroadcastPlayerPresence (json);
		}
	}

	public class PresenceBroadcastSignal : Signal<string>
	{
		// Empty on PURPOSE!
	}

	// Signal has single string which is a value from UserPresenceStandardStatusID
	public class PresenceBroadcastCommand : strange.extensions.command.impl.Command
	{
		[Inject]
		public string PlayerPresenceStatus { get; set; }

		[Inject]
		public IxlaRiaUser IxlaRiaUser { get; set; }

		[Inject]
		public IxlaRiaWrapper IxlaRiaWrapper { get; set; }

		[Inject]
		public UserPresenceMap UserPresenceMap { get; set; }

		public override void Execute ()
		{
			Retain ();
			IxlaRiaUser.PlayerPresence = UserPresenceMap.Find (PlayerPresenceStatus);
			string json = IxlaRiaUser.BuildUserPresenceMessage ();
			IxlaRiaWrapper.BroadcastPlayerPresence (json, OnBroadcastPlayerPresenceCallback);
			IxlaRiaWrapper.Cheat_UpdateUserDisplay ();
		}

		private void OnBroadcastPlayerPresenceCallback (Carrot.Command command)
		{
			Release ();
		}
	}

	public class PresenceBroadcastLastSignal : Signal
	{
		// Empty on PURPOSE!
	}

	// Signal has NO values and is purely used to send the last 'state' message using the last presence value
	public class PresenceBroadcastLastCommand : strange.extensions.command.impl.Command
	{
		[Inject]
		public IxlaRiaUser IxlaRiaUser { get; set; }

		public override void Execute ()
		{
			// An empty or null StatusID means there is no earlier state to resend, so nothing is
			// sent and no Retain is taken.
			if (!string.IsNullOrEmpty (IxlaRiaUser.PlayerPresence.StatusID))
			{
				Retain ();
				string json = IxlaRiaUser.BuildUserPresenceMessage ();
				IxlaRiaWrapper.Instance.BroadcastPlayerPresence (json, OnBroadcastPlayerPresenceCallback);
			}
		}

		private void OnBroadcastPlayerPresenceCallback (Carrot.Command command)
		{
			Release ();
		}
	}
}
