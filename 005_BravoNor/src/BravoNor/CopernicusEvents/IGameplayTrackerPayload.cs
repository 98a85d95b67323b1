namespace BravoNor.CopernicusEvents
{
	/// <summary>
	/// A tracked game's report, ready to be sent.
	/// </summary>
	public interface IGameplayTrackerPayload
	{
		void Send();
	}
}
