using System.Collections.Generic;
using BravoNor.Core.Services;
using BravoNor.Multiplayer.Config;

namespace BravoNor.CopernicusEvents
{
	/// <summary>
	/// The report of a game: the common data and the game mode's data, the faction of the hero used
	/// and the version of the content the game was played with, sent as the mode's event.
	/// </summary>
	public abstract class GameplayTrackerPayload : IGameplayTrackerPayload
	{
		private readonly string EventName;
		private readonly Dictionary<string, string> Parameters;
		private readonly CopernicusClient CopernicusClient;

		protected GameplayTrackerPayload(string eventName, object modeData, CommonGameplayEventData commonData, HeroDataService heroDataService, AssetBundleInfoProvider assetBundleInfoProvider, CopernicusClient copernicusClient)
		{
			EventName = eventName;
			CopernicusClient = copernicusClient;
			Parameters = copernicusClient.ToParameters(commonData, modeData);
			if (!string.IsNullOrEmpty(commonData.HeroUsed))
			{
				Parameters["HeroFaction"] = heroDataService.GetHero(commonData.HeroUsed).Faction.ToString();
			}
			Parameters["ContentVersion"] = assetBundleInfoProvider.GetLoadedVersion() ?? string.Empty;
		}

		public void Send()
		{
			CopernicusClient.SendEvent(EventName, Parameters);
		}
	}
}
