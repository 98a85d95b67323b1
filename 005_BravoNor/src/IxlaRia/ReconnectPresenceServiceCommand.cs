/*
 * Asks the wrapper to reconnect the presence service. On success it dispatches
 * PresenceServiceReconnectedSignal so the reconnect queue moves on. Otherwise it hands off to the
 * controller, which dispatches ReconnectPresenceServiceSignal again after a delay.
 */
using Carrot;
using strange.extensions.command.impl;
using Command = strange.extensions.command.impl.Command;

namespace IxlaRia
{
	/// <summary>
	/// Command responsible for sending out a reconnect attempt to the presence service
	/// </summary>
	public class ReconnectPresenceServiceCommand : Command
	{
		[Inject]
		public IxlaRiaWrapper IxlaRiaWrapper { get; set;}
		[Inject]
		public PresenceServiceReconnectedSignal PresenceServiceReconnected { get; set;}
		[Inject]
		public ReconnectRTMComponentsController ReconnectComponentsController { get; set;}
		
		public override void Execute()
		{
			this.IxlaRiaWrapper.ReconnectToPresenceService(ReconnectCallback);
		}

		private void ReconnectCallback(Carrot.Command command)
		{
			if(command.IsSuccess)
			{
				this.PresenceServiceReconnected.Dispatch();
			}
			else
			{
				// Waits grow by a factor of 1.5 from 0.5 s. The eleventh consecutive failure
				// resets the wait to 0.5 s and then waits 0.75 s.
				ReconnectComponentsController.RetryReconnectPresenceService();
			}
		}
	}
}
