/*
 * Declares an empty signal and a command whose execution asks the injected login controller to
 * load and show the sign-up view.
 */
using strange.extensions.signal.impl;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.mediation.impl;
using strange.extensions.injector.api;

namespace IxlaRia
{
	/// <summary>
	/// Signal with no payload, bound to OpenDrateDorLoginViewCommand.
	/// </summary>
	public class OpenDrateDorLoginViewSignal: Signal
	{
	}
	public class OpenDrateDorLoginViewCommand : Command
	{
		[Inject]
		public IDrateDorLoginController LoginStateController { private get; set; }

		public override void Execute()
		{
			LoginStateController.LoadAndShowSignUpView();
		}
	}
}
