namespace BravoNor.CopernicusEvents
{
	/// <summary>
	/// A first-user quest step, for the telemetry; nothing in this build fills or sends one.
	/// </summary>
	public class CopernicusFuQuestEvent
	{
	}
}
