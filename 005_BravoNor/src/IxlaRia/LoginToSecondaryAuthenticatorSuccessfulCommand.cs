/*
 * Reports a successful secondary-authenticator login by dispatching the status event signal with
 * the injected authenticator name and Success. When the command is bound to a signal, StrangeIoC
 * injects that signal's string argument as the name.
 */
using strange.extensions.command.impl;

namespace IxlaRia
{
	public class LoginToSecondaryAuthenticatorSuccessfulCommand : Command
	{
		public LoginToSecondaryAuthenticatorSuccessfulCommand ()
		{
		}

		[Inject]
		public string Authenticator {private get; set;}

		[Inject]
		public SocialSecondaryAuthenticatorStatusEventSignal SocialSecondaryAuthenticatorStatusEventSignal {private get; set;}

		public override void Execute ()
		{
			SocialSecondaryAuthenticatorStatusEventSignal.Dispatch (new SocialSecondaryAuthenticatorStatusParams (Authenticator, SocialSecondaryAuthenticatorStatusEvent.Success));
		}
	}
}
