/*
 * Sets the persona display name on the server and turns the outcome into a command status. Known
 * error codes map to specific name statuses, codes 1001 to 1999 map to NotConnected, any other
 * error maps to Fail, and no error maps to Success. Each path ends in OnDone.
 */
using IxlaRia;
using Carrot;

namespace NimbleCommands
{
	/// <summary>
	/// Command to set the persona display name on the Nimble cloud server.
	/// </summary>
	public class NimbleService_Persona_SetDisplayName : NimbleCommand
	{
		public string displayName;

		public NimbleService_Persona_SetDisplayName (string displayName) : base ()
		{
			this.displayName = displayName;
		}

		protected override void StartCommand ()
		{
			UpdatePersonaDisplayName ();
		}

		public void UpdatePersonaDisplayName ()
		{
			if (!NimbleNexus.IsReady)
			{
				// When the nexus is not ready, the command ends with plain Fail, not
				// NimbleNotReady as the other commands use.
				OnNameEntryInvalid ();
				return;
			}
			NimbleNexus.SetDisplayName(displayName, PersonaSetDisplayNameCallback);
		}

		/// <summary>
		/// Handles the set display name callback.
		/// </summary>
		/// <param name="displayName">The display name.</param>
		/// <param name="error">error code (null if no error)</param>
		private void PersonaSetDisplayNameCallback (string displayName, NimbleBridge_Error error)
		{
			if (error != null && !error.IsNull ())
			{
				// Checks run in order: 201 gives PersonaNameDuplicate, 202 or 203 gives
				// PersonaNameWrongLength, 204 gives PersonaNameNotAllowed, 1500 gives
				// NotConnected, and 300 gives Fail.
				uint errorCode = (uint)error.GetCode ();
				if (IsDuplicate (errorCode))
					OnNameEntryIsDuplicate ();
				else if (IsWrongLength (errorCode))
					OnNameEntryWrongLength ();
				else if (IsNameDisallowed (errorCode))
					OnNameEntryNotAllowed ();
				else if (errorCode >= 1001 
						&& errorCode <= 1999)
					OnNetworkError ();
				else
					OnNameEntryInvalid ();

				// The error is logged after the status handler has already called OnDone.
				IxlaRiaLog.LogError ("=> Persona Set Display Name: " + IxlaRiaUtilities.BridgeErrorToString (error));
				return;
			}

			OnNameEntryValid ();
		}
			
		private bool IsDuplicate (uint code)
		{
			return (code == 201);
		}

		private bool IsWrongLength (uint code)
		{
			return (code == 203 || code == 202);
		}

		private bool IsNameDisallowed (uint code)
		{
			return (code == 204);
		}

		private void OnNameEntryIsDuplicate ()
		{
			status = "PersonaNameDuplicate";
			OnDone ();
		}

		private void OnNameEntryWrongLength ()
		{
			status = "PersonaNameWrongLength";
			OnDone ();
		}

		private void OnNameEntryNotAllowed ()
		{
			status = "PersonaNameNotAllowed";
			OnDone ();
		}

		private void OnNameEntryInvalid ()
		{
			status = Carrot.CommandStatus.Fail;
			OnDone ();
		}

		private void OnNameEntryValid ()
		{
			status = Carrot.CommandStatus.Success;
			OnDone ();
		}

		private void OnNetworkError ()
		{
			status = "NotConnected";
			OnDone ();
		}
	}
}
