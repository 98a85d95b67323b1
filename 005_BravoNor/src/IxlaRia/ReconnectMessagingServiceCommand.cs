using Carrot;
using strange.extensions.command.impl;
using Command = strange.extensions.command.impl.Command;

namespace IxlaRia
{
	/// <summary>
	/// Command responsible for sending out connect message for the messaging service
	/// </summary>
	public class ReconnectMessagingServiceCommand : Command
	{
		[Inject]
		public NimbleMessagingService MessagingService { get; set; }

		public override void Execute()
		{
			// Only starts the attempt. This command handles no result.
			MessagingService.Reconnect();
		}
	}
}
