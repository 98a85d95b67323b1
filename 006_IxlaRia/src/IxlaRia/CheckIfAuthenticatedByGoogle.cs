/*
 * Asks the wrapper whether the player is signed into Google and reports the answer as a bool on
 * GetPersonaWasAuthenticatedByGoogleSignal, keeping the command retained across the asynchronous
 * check.
 */
using strange.extensions.command.impl;
using strange.extensions.signal.impl;

namespace IxlaRia
{
	public class CheckIfAuthenticatedByGoogleSignal : Signal
	{
	}

	public class CheckIfAuthenticatedByGoogleCommand : Command
	{
		[Inject]
		public IxlaRiaWrapper IxlaRiaWrapper { get; set; }

		[Inject]
		public GetPersonaWasAuthenticatedByGoogleSignal GetPersonaWasAuthenticatedByGoogleSignal { get; set; }

		public override void Execute()
		{
			// Keeps the command alive until the callback runs; the Release there ends it.
			Retain();
            IxlaRiaWrapper.HasPlayerLoggedIntoGoogle(HasPlayerLoggedIntoGoogleCallback);
		}

		public void HasPlayerLoggedIntoGoogleCallback(Carrot.Command command)
		{
			GetPersonaWasAuthenticatedByGoogleSignal.Dispatch(command.IsSuccess);
            Release();
		}
	}
}
