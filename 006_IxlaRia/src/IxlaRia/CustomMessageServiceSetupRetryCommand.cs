/*
 * Calls RetryConnect on the injected NimbleMessagingService, the retry counterpart of the setup
 * command's Connect.
 */
using Carrot;
using strange.extensions.command.impl;
using UnityEngine;

namespace IxlaRia
{
	public class CustomMessageServiceSetupRetryCommand : strange.extensions.command.impl.Command
	{
		public CustomMessageServiceSetupRetryCommand()
		{}

		[Inject]
		public NimbleMessagingService MessagingService{get; set;}

		public override void Execute()
		{
			MessagingService.RetryConnect();
		}
	}
}
