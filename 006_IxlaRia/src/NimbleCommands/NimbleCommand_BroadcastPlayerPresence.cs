/*
 * Broadcasts the given presence string when NimbleNexus is ready and finishes with Success or Fail
 * from the callback's flag. If the nexus is not ready, it finishes with status NimbleNotReady
 * without calling the service.
 */
using IxlaRia;
using Carrot;

namespace NimbleCommands
{
	public class NimbleCommand_BroadcastPlayerPresence : NimbleCommand
	{
		string presenceStatusString;

		public NimbleCommand_BroadcastPlayerPresence (string presenceString) : base()
		{
			presenceStatusString = presenceString;
		}

		protected override void StartCommand()
		{
			if (NimbleNexus.IsReady)
			{
				NimblePresence.BroadcastStatus(presenceStatusString, OnBroadcastPresence);
			}
			else
			{
				status = "NimbleNotReady";
				OnDone();
			}
		}

		private void OnBroadcastPresence(bool isConnected)
		{
			if (isConnected) 
			{
				status = Carrot.CommandStatus.Success;
			}
			else
			{
				status = Carrot.CommandStatus.Fail;
			}
			
			OnDone();
		}
	}
}
