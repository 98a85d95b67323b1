using BravoNor.Multiplayer.Networking;

namespace BravoNor.Game
{
	/// <summary>
	/// What the game's setup says of its two sides.
	/// </summary>
	public class GameConfigUtils
	{
		[Inject]
		public GameConfig GameConfig { private get; set; }

		[Inject]
		public PvpModel PvpModel { private get; set; }

		public virtual string GetLocalPlayerHeroAssetId()
		{
			return GameConfig.PlayerSelectionData.HeroAssetId;
		}

		/// <summary>
		/// Null when the game has no opponent's selection.
		/// </summary>
		public virtual string GetOpponentHeroAssetId()
		{
			return PvpModel.OpponentSelectionData != null ? PvpModel.OpponentSelectionData.HeroAssetId : null;
		}
	}
}
