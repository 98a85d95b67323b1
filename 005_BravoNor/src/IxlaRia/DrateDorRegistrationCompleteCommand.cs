/*
 * Relays a registration-complete event to the injected login controller; it keeps no state and is
 * not retained.
 */
using strange.extensions.command.impl;

namespace IxlaRia
{
	public class DrateDorRegistrationCompleteCommand : Command
	{
		public DrateDorRegistrationCompleteCommand ()
		{
		}

		[Inject]
		public IDrateDorLoginController EALoginViewController {private get; set;}

		public override void Execute ()
		{
			EALoginViewController.DrateDorRegistrationComplete();
		}
	}
}
