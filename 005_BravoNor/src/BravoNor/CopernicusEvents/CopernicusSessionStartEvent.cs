namespace BravoNor.CopernicusEvents
{
	/// <summary>
	/// A session of play begins: its id and the platform it runs on.
	/// </summary>
	public class CopernicusSessionStartEvent
	{
		public string SessionId;
		public string Platform;
	}
}
