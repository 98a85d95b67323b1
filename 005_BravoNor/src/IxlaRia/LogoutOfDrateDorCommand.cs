using strange.extensions.command.impl;

namespace IxlaRia
{
	/// <summary>
	/// Logs out of the DrateDor account; the account settings hear of the logout.
	/// </summary>
	public class LogoutOfDrateDorCommand : Command
	{
		[Inject]
		public IxlaRiaWrapper IxlaRiaWrapper { private get; set; }

		[Inject]
		public LogoutFomSecondaryAuthenticatorSuccessfulSignal LogoutFomSecondaryAuthenticatorSuccessfulSignal { private get; set; }

		public override void Execute()
		{
			IxlaRiaWrapper.LogoutOfDrateDor();
			LogoutFomSecondaryAuthenticatorSuccessfulSignal.Dispatch(AuthenticatorKeys.EA_ACCOUNT);
		}
	}
}
