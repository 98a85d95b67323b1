using BravoNor.Core.Services;
using BravoNor.Multiplayer.Config;

namespace BravoNor.CopernicusEvents
{
	/// <summary>
	/// The report of a PvE game, sent as the "GameplayPvE" event.
	/// </summary>
	public class PveGameplayTrackerPayload : GameplayTrackerPayload
	{
		public PveGameplayTrackerPayload(PveGameplayEventData pveData, CommonGameplayEventData commonData, HeroDataService heroDataService, AssetBundleInfoProvider assetBundleInfoProvider, CopernicusClient copernicusClient)
			: base("GameplayPvE", pveData, commonData, heroDataService, assetBundleInfoProvider, copernicusClient)
		{
		}
	}
}
