/*
 * Finishes a reconnect round. It clears the controller's IsReconnecting flag so a later socket
 * loss can start a new round, dispatches PresenceBroadcastLastSignal, and resubscribes to friends'
 * presence with no callback.
 */
using strange.extensions.command.impl;
using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// Command called when all reconnect is done
	/// </summary>
	public class ReconnectRTMComponentsDoneCommand : Command
	{
		[Inject]
		public ReconnectRTMComponentsController ReconnectController { get; set;}
		[Inject]
		public PresenceBroadcastLastSignal PresenceBroadcastLastSignal { get; set; }
		[Inject]
		public IxlaRiaWrapper IxlaRiaWrapper { get; set; }
		
		public override void Execute()
		{
			ReconnectController.OnConnectionsRestored();
			
			this.PresenceBroadcastLastSignal.Dispatch();
			
			this.IxlaRiaWrapper.ReSubscribeToFriendsPresence(null);
		}
	}
}
