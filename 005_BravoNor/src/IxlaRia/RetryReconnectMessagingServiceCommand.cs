using strange.extensions.command.impl;

namespace IxlaRia
{
	/// <summary>
	/// Command called to retry to connect to the messaging service
	/// </summary>
	public class RetryReconnectMessagingServiceCommand : Command
	{		
		[Inject]
		public ReconnectRTMComponentsController ReconnectController { get; set; }

		public override void Execute()
		{
			// The delay grows with each call. After the wait, the whole reconnect sequence
			// restarts.
			ReconnectController.RetryReconnectToMessagingService();
		}
	}
}
