namespace BravoNor.CopernicusEvents
{
	/// <summary>
	/// A step of the first-time funnel the player has completed, in the funnel's version, and the
	/// attempts it took (0 when it took none).
	/// </summary>
	public class CopernicusFunnelEvent
	{
		public int FunnelVersion;
		public CopernicusFunnelEventsVersionTwo Step;
		public int Attempts;
	}
}
