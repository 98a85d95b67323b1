using BravoNor.Application;
using BravoNor.Game;
using BravoNor.LocalDataStore;
using BravoNor.Multiplayer.Identity;
using BravoNor.Multiplayer.Networking;

namespace BravoNor.PVP
{
	/// <summary>
	/// Asks for a PvP match with the selection the player settled on in hero select
	/// (GameConfig.PlayerSelectionData: faction, hero, deck), as the signed-in player, in the PvP
	/// mode of the player's local data.
	/// </summary>
	public class StartPvpMatchmakingCommand : HeroesCommand
	{
		[Inject]
		public GameConfig GameConfig { private get; set; }

		[Inject]
		public PvpModel PvpModel { private get; set; }

		[Inject]
		public AuthedIdentityProvider IdentityProvider { private get; set; }

		[Inject]
		public LocalDataProvider LocalDataProvider { private get; set; }

		[Inject]
		public IMatchmakingClient MatchmakingClient { private get; set; }

		public override void Execute()
		{
			var selection = GameConfig.PlayerSelectionData;
			selection.PlayerId = IdentityProvider.GetIdentity();
			PvpModel.PlayerSelectionData = selection;
			PvpModel.Mode = LocalDataProvider.GetLocalData().PvpMode;
			CommandLogger.LogDebug("PVP", "Matchmaking " + PvpModel.Mode + " as " + selection);
			Matchmake();
		}

		protected virtual void Matchmake()
		{
			MatchmakingClient.FindMatchAsync();
		}
	}
}
