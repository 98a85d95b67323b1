/*
 * Asks the wrapper to reconnect the friend-notifications service. On success it dispatches
 * NotificationServiceReconnectedSignal, which advances the reconnect queue. On failure the
 * controller waits with a growing backoff and then dispatches ReconnectNotificationServiceSignal
 * again, which runs this command anew.
 */
using Carrot;
using strange.extensions.command.impl;
using Command = strange.extensions.command.impl.Command;

namespace IxlaRia
{
	/// <summary>
	/// Command responsible for sending a reconnect message to the notifications service
	/// </summary>
	public class ReconnectNotificationServiceCommand : Command
	{
		[Inject]
		public IxlaRiaWrapper IxlaRiaWrapper { get; set;}
		[Inject]
		public NotificationServiceReconnectedSignal NotificationServiceReconnected { get; set;}
		[Inject]
		public ReconnectRTMComponentsController ReconnectComponentsController { get; set;}
		
		public override void Execute()
		{
			this.IxlaRiaWrapper.ReconnectToFriendNotificationsService(ReconnectCallback);
		}

		private void ReconnectCallback(Carrot.Command command)
		{
			if(command.IsSuccess)
			{
				this.NotificationServiceReconnected.Dispatch();
			}
			else
			{
				// Starting from a fresh backoff, the first failure waits 0.75 s and the second
				// 1.125 s.
				ReconnectComponentsController.RetryReconnectNotificationsService();
			}
		}
	}
}
