using BravoNor.Application;
using BravoNor.Game;
using BravoNor.Multiplayer.Identity;
using BravoNor.Multiplayer.Networking;
using IxlaRia;

namespace BravoNor.PVP
{
	/// <summary>
	/// Asks for the match of a challenge both players accepted, against the other player of the
	/// challenge (its persona), with the selection hero select keeps (GameConfig.PlayerSelectionData)
	/// as the signed-in player, as hero select's Play asks for a PvP match.
	/// </summary>
	public class StartChallengeMatchmakingCommand : HeroesCommand
	{
		[Inject]
		public ChallengeState ChallengeState { private get; set; }

		[Inject]
		public GameConfig GameConfig { private get; set; }

		[Inject]
		public PvpModel PvpModel { private get; set; }

		[Inject]
		public AuthedIdentityProvider IdentityProvider { private get; set; }

		[Inject]
		public IChallengeMatchmakingClient ChallengeMatchmakingClient { private get; set; }

		public override void Execute()
		{
			var selection = GameConfig.PlayerSelectionData;
			selection.PlayerId = IdentityProvider.GetIdentity();
			PvpModel.PlayerSelectionData = selection;
			CommandLogger.LogDebug("PVP", "Challenge match against " + ChallengeState.PersonaID + " as " + selection);
			ChallengeMatchmakingClient.CreateChallengeAsync(ChallengeState.PersonaID);
		}
	}
}
