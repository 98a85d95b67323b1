using System.Collections.Generic;
using BravoNor.Core.Services;
using BravoNor.Multiplayer.Config;

namespace BravoNor.CopernicusEvents
{
	/// <summary>
	/// The report of a PvP game: the common data and the PvP data, the faction of the hero used and
	/// the version of the content the game was played with, sent as the "GameplayPvP" event.
	/// </summary>
	public class PvpGameplayTrackerPayload : IGameplayTrackerPayload
	{
		private readonly Dictionary<string, string> Parameters;
		private readonly CopernicusClient CopernicusClient;

		public PvpGameplayTrackerPayload(PvpGameplayEventData pvpData, CommonGameplayEventData commonData, HeroDataService heroDataService, AssetBundleInfoProvider assetBundleInfoProvider, CopernicusClient copernicusClient)
		{
			CopernicusClient = copernicusClient;
			Parameters = copernicusClient.ToParameters(commonData, pvpData);
			if (!string.IsNullOrEmpty(commonData.HeroUsed))
			{
				Parameters["HeroFaction"] = heroDataService.GetHero(commonData.HeroUsed).Faction.ToString();
			}
			Parameters["ContentVersion"] = assetBundleInfoProvider.GetLoadedVersion() ?? string.Empty;
		}

		public void Send()
		{
			CopernicusClient.SendEvent("GameplayPvP", Parameters);
		}
	}
}
