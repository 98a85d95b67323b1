/*
 * Serves the player's PvP selection (hero id, faction, deck id and deck name) as config data. Each
 * getter reads GameConfig.PlayerSelectionData on every call, so nothing is cached here.
 */
using BravoNor.Engine;
using BravoNor.Game;

namespace BravoNor.HeadQuarters
{
	public class PvpSelectConfigDataProvider : ConfigDataProvider
	{
		private readonly GameConfig GameConfig;

		public PvpSelectConfigDataProvider(GameConfig gameConfig)
		{
			GameConfig = gameConfig;
		}

		public string GetHeroId()
		{
			return GameConfig.PlayerSelectionData.HeroId;
		}

		public FactionType GetFaction()
		{
			return GameConfig.PlayerSelectionData.Faction;
		}

		public string GetDeckId()
		{
			return GameConfig.PlayerSelectionData.DeckId;
		}

		public string GetDeckName()
		{
			return GameConfig.PlayerSelectionData.DeckName;
		}
	}
}
