/*
 * Sets a new player's starting PvP choices in local data and saves them. The mode is always the
 * casual default, and the faction depends on two throttle flags checked in order. Both injected
 * properties must be set before the method runs.
 */
using BravoNor.LocalDataStore;
using BravoNor.Common;
using BravoNor.Engine;

namespace BravoNor.PVP
{
	public class PvpSelectionInitializer
	{
		public const PvpMode DEFAULT_PVP_MODE = PvpMode.Casual;

		[Inject]
		public LocalDataProvider LocalDataProvider
		{
			private get;
			set;
		}

		[Inject]
		public ThrottleLookup ThrottleLookup
		{
			private get;
			set;
		}

		public virtual void SetAndPersistInitialPvpSelections()
		{
			var localData = LocalDataProvider.GetLocalData();
			localData.PvpMode = DEFAULT_PVP_MODE;
			// When this flag is on, the faction is set to invalid and the zombie flag is never
			// checked.
			if (ThrottleLookup.IsThrottleEnabled("NewPlayersMustMakeFactionSelectionInPvP"))
			{
				localData.PvpFaction = FactionType.invalid;
			}
			else
			{
				bool enableZombiesAsInitialFactionForNewPlayer = ThrottleLookup.IsThrottleEnabled("NewPlayersInitiallySelectZombieFactionInPvP");
				localData.PvpFaction = (enableZombiesAsInitialFactionForNewPlayer) ? FactionType.zombies : FactionType.plants;
			}
			// Saving comes after both fields are assigned, so the stored data holds the mode and
			// the faction together.
			LocalDataProvider.PersistLocalData();
		}
	}
}
