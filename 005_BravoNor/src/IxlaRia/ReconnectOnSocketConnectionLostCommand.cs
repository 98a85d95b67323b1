using Carrot;
using strange.extensions.command.impl;
using Command = strange.extensions.command.impl.Command;

namespace IxlaRia
{
	/// <summary>
	/// Command that gets triggered when the code detects that the socket connection was lost
	/// </summary>
	public class ReconnectOnSocketConnectionLostCommand : Command
	{
		[Inject]
		public ReconnectRTMComponentsController ReconnectComponentsController { get; set; }
		[Inject]
		public IIxlaRiaConfig IxlaRiaConfig { private get; set; }
			
		public override void Execute()
		{
			// Does nothing while the social system is off. The controller also ignores reports
			// while a reconnect is already running.
			if (IxlaRiaConfig.SocialSystemEnabled)
			{
				ReconnectComponentsController.OnSocketConnectionLost();
			}
		}
	}
}
