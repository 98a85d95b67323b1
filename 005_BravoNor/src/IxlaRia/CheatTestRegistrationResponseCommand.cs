/*
 * Stores the injected string as the login controller's registration response, then starts
 * registration with a new, empty DrateDorRegistrationData; the response is set first so it is in
 * place when registration begins.
 */
using strange.extensions.command.impl;

namespace IxlaRia
{
	public class CheatTestRegistrationResponseCommand : Command
	{
		public CheatTestRegistrationResponseCommand ()
		{
		}

		[Inject]
		public string cheatResponseString {private get; set;}

		[Inject]
		public IDrateDorLoginController EALoginViewController {private get; set;}

		[Inject]
		public InitiateDrateDorRegistrationSignal InitiateDrateDorRegistrationSignal {private get; set;}

		public override void Execute ()
		{
			EALoginViewController.CheatSetRegistrationResponse (cheatResponseString);
			InitiateDrateDorRegistrationSignal.Dispatch (new DrateDorRegistrationData());
		}
	}
}
