using strange.extensions.command.impl;

namespace IxlaRia
{
	/// <summary>
	/// Command called after an rtm component reconnects
	/// </summary>
	public class RTMComponentReconnectedCommand : Command
	{
		[Inject]
		public ReconnectRTMComponentsController ReconnectController { get; set;}

		public override void Execute()
		{
			// Restarts the shared backoff at the initial delay after a component reconnects.
			ReconnectController.ResetRetryDelayAndAttempts();
		}
	}
}
