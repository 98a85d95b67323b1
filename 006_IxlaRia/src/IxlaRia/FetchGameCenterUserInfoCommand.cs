/*
 * Runs after a Game Center login success: marks the user as logged in and copies the player alias
 * into shared static user state.
 */
using strange.extensions.command.impl;
using strange.extensions.signal.impl;

namespace IxlaRia
{
	public class FetchGameCenterUserInfoCommand : Command
	{
		[Inject]
		public IxlaRiaUser IxlaRiaUser { get; set; }

		[Inject]
		public IGameCenterAuthenticationManager GameCenterAuthenticationManager { get; set; }

		public override void Execute()
		{
			IxlaRiaUser.StaticIsUserLoggedIntoGameCenter = true;
			FetchGameCenterPlayerAlias();
		}

		private void FetchGameCenterPlayerAlias()
		{
			// Cleared first so a null alias leaves an empty string rather than a previous player's
			// alias.
			IxlaRiaUser.StaticPlayerGameCenterAlias = string.Empty;
			string gameCenterAlias = GameCenterAuthenticationManager.GetGameCenterPlayerAlias();
			if (gameCenterAlias != null)
			{
				IxlaRiaUser.StaticPlayerGameCenterAlias = gameCenterAlias;
			}
		}
	}
}
