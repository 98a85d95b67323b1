/*
 * Strange command whose execution closes the account-created view through the injected
 * registration-success controller, if that view exists.
 */
using strange.extensions.command.impl;

namespace IxlaRia
{
	public class CheatCloseRegistrationSuccessViewCommand : Command
	{
		[Inject]
		public IDrateDorRegistrationSuccessfulController DrateDorRegistrationSuccessfulController { get; set; }

		public override void Execute()
		{
			DrateDorRegistrationSuccessfulController.CheatCloseAccountCreatedView();
		}
	}
}
