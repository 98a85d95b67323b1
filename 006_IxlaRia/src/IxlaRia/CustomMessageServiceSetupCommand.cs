/*
 * Starts the messaging service connection by calling Connect on the injected
 * NimbleMessagingService.
 */
using Carrot;
using strange.extensions.command.impl;
using UnityEngine;

namespace IxlaRia
{
	public class CustomMessageServiceSetupCommand : strange.extensions.command.impl.Command
	{
		public CustomMessageServiceSetupCommand()
		{}

		[Inject]
		public NimbleMessagingService MessagingService{get; set;}

		public override void Execute()
		{
			MessagingService.Connect();
		}
	}
}
