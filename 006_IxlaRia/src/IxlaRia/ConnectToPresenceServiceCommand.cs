/*
 * Connects to the presence service and reports the outcome through PresenceServiceConnectedSignal
 * or SetupPresenceServiceFailedSignal. After a failure, the failed command hands control to
 * BootstrapController.RetrySetupPresenceService. The retry command then reconnects and dispatches
 * the same two signals. The setup command stays retained until its connection callback runs.
 */
using Carrot;
using strange.extensions.command.impl;

namespace IxlaRia
{
	public class PresenceServiceSetupCommand : strange.extensions.command.impl.Command
	{
		[Inject]
		public IxlaRiaWrapper IxlaRiaWrapper { get; set; }

		[Inject]
		public PresenceServiceConnectedSignal PresenceServiceConnected { get; set; }

		[Inject]
		public SetupPresenceServiceFailedSignal SetupPresenceFailed { get; set; }

		public override void Execute ()
		{
			Retain ();
			IxlaRiaWrapper.ConnectToPresenceService (PresenceConnectionCallback);
		}

		public void PresenceConnectionCallback (Carrot.Command command)
		{
			// Status callbacks are registered before the result is checked, so they are set
			// whether the connection succeeded or failed.
			IxlaRiaWrapper.SetPresenceStatusCallbacks ();

			if (command.IsSuccess)
			{
				PresenceServiceConnected.Dispatch ();
			}
			else
			{
				SetupPresenceFailed.Dispatch ();
			}
			// Release comes after the dispatch, so the command stays retained while the signal's
			// handlers run.
			Release ();
		}
	}

	public class PresenceServiceSetupFailedCommand : strange.extensions.command.impl.Command
	{
		[Inject]
		public BootstrapController Controller { get; set; }

		public override void Execute ()
		{
			Controller.RetrySetupPresenceService ();
		}
	}

	public class PresenceServiceSetupRetryCommand : strange.extensions.command.impl.Command
	{
		[Inject]
		public IxlaRiaWrapper IxlaRiaWrapper { get; set; }

		[Inject]
		public PresenceServiceConnectedSignal PresenceServiceConnected { get; set; }

		[Inject]
		public SetupPresenceServiceFailedSignal PresenceServiceSetupFailed { get; set; }

		public override void Execute ()
		{
			IxlaRiaWrapper.ReconnectToPresenceService (PresenceConnectionCallback);
		}

		public void PresenceConnectionCallback (Carrot.Command command)
		{
			if (command.IsSuccess)
			{
				PresenceServiceConnected.Dispatch ();
			}
			else
			{
				PresenceServiceSetupFailed.Dispatch ();
			}
		}
	}
}
