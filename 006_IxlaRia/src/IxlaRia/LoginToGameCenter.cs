/*
 * Checks through the wrapper whether the player is logged into Game Center and picks how the
 * manager logs in.
 */
using strange.extensions.command.impl;
using strange.extensions.signal.impl;
using UnityEngine;

namespace IxlaRia
{
	public class LoginToGameCenterSignal : Signal
	{
		//starts login process
	}

	public class LoginToGameCenterCommand : Command
	{
		[Inject]
		public IGameCenterAuthenticationManager GameCenterManager { get; set; }

		[Inject]
		public IxlaRiaWrapper IxlaRiaWrapper { get; set; }

		[Inject]
		public AntConfig AntConfig { get; set; }

		public override void Execute()
		{
			IxlaRiaWrapper.HasPlayerLoggedIntoGameCenter(HasPlayerLoggedIntoGameCenterCallback);
		}

		public void HasPlayerLoggedIntoGameCenterCallback(Carrot.Command command)
		{
			// A soft restart takes precedence and passes the check result along; otherwise a
			// logged-in player is logged in directly and others are shown the login screen.
			if (AntConfig.IsAppSoftRestarting)
			{
				GameCenterManager.LoginToGameCenterFromGameSoftRestart(command.IsSuccess);
			}
			else if (command.IsSuccess)
			{
				GameCenterManager.LoginToGameCenter();
			}
			else
			{
				GameCenterManager.ShowLoginToGameCenterScreen();
			}
		}
	}
}
