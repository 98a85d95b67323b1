/*
 * Reconnects to the presence service and finishes with Success when the callback reports a
 * connection, or with status NotConnected otherwise; the outcome mapping matches the connect
 * command.
 */
using IxlaRia;
using Carrot;

namespace NimbleCommands
{
	public class NimbleCommand_ReconnectToPresenceService : NimbleCommand
	{
		public NimbleCommand_ReconnectToPresenceService () : base ()
		{
		}
		
		protected override void StartCommand()
		{
			NimblePresence.ReconnectToPresenceService(OnPresenceServiceConnected);
		}

		/// <summary>
		/// Handles the command callback.
		/// </summary>
		/// <param name="isConnected">If set to <c>true</c> connected.</param>
		private void OnPresenceServiceConnected(bool isConnected)
		{
			if (isConnected)
			{
				status = Carrot.CommandStatus.Success;
				OnDone();
                return;
			}
			
			status = "NotConnected";
			OnDone();
		}
	}
}
