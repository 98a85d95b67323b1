/*
 * Gameplay tracker states: not tracking (the zero default), tracking, or reporting.
 */
namespace BravoNor.CopernicusEvents
{
	public enum CopernicusGameplayTrackerState
	{
		NotTracking,
		Tracking,
		Reporting
	}
}
