/*
 * Starts the login flow through the injected wrapper; the command is not retained and keeps no
 * state.
 */
using strange.extensions.command.impl;

namespace IxlaRia
{
	public class InitiateDrateDorLoginFlowCommand : Command
	{
		public InitiateDrateDorLoginFlowCommand ()
		{
		}

		[Inject]
		public IxlaRiaWrapper IxlaRiaWrapper {private get; set;}

		public override void Execute ()
		{
			IxlaRiaWrapper.InitiateDrateDorLoginFlow ();
		}
	}
}
