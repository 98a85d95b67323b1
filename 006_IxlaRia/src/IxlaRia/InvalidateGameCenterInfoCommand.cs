/*
 * Runs on Game Center login cancellation and reverses FetchGameCenterUserInfoCommand by clearing
 * the logged-in flag and the stored alias.
 */
using strange.extensions.command.impl;
using strange.extensions.signal.impl;

namespace IxlaRia
{
	public class InvalidateGameCenterInfoCommand : Command
	{
		[Inject]
		public IxlaRiaUser IxlaRiaUser { get; set; }

		public override void Execute()
		{
			IxlaRiaUser.StaticIsUserLoggedIntoGameCenter = false;
			InvalidatePlayerGameCenterAlias();
		}

		private void InvalidatePlayerGameCenterAlias()
		{
			IxlaRiaUser.StaticPlayerGameCenterAlias = string.Empty;
		}
	}
}
