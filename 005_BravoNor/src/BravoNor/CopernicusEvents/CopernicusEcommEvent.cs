namespace BravoNor.CopernicusEvents
{
	/// <summary>
	/// A purchase in the store, for the telemetry; nothing in this build fills or sends one.
	/// </summary>
	public class CopernicusEcommEvent
	{
	}
}
