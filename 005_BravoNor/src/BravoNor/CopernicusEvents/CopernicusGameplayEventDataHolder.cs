/*
 * Holds the common, PvE and PvP gameplay data in one shared instance. ClearAllTrackingData
 * replaces all three with new empty objects, and the constructor calls it so that none of them
 * starts null.
 */
namespace BravoNor.CopernicusEvents
{
	/// <summary>
	/// The data gathered on the game being tracked.
	/// </summary>
	public class CopernicusGameplayEventDataHolder
	{
		public CommonGameplayEventData CommonGameplayEventData { get; private set; }
		public PveGameplayEventData PveGameplayEventData { get; private set; }
		public PvpGameplayEventData PvpGameplayEventData { get; private set; }

		public CopernicusGameplayEventDataHolder()
		{
			ClearAllTrackingData();
		}

		public void ClearAllTrackingData()
		{
			CommonGameplayEventData = new CommonGameplayEventData();
			PveGameplayEventData = new PveGameplayEventData();
			PvpGameplayEventData = new PvpGameplayEventData();
		}
	}
}
