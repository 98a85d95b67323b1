using BravoNor.Core.Services;
using BravoNor.Multiplayer.Config;

namespace BravoNor.CopernicusEvents
{
	/// <summary>
	/// The report of a PvP game, sent as the "GameplayPvP" event.
	/// </summary>
	public class PvpGameplayTrackerPayload : GameplayTrackerPayload
	{
		public PvpGameplayTrackerPayload(PvpGameplayEventData pvpData, CommonGameplayEventData commonData, HeroDataService heroDataService, AssetBundleInfoProvider assetBundleInfoProvider, CopernicusClient copernicusClient)
			: base("GameplayPvP", pvpData, commonData, heroDataService, assetBundleInfoProvider, copernicusClient)
		{
		}
	}
}
