namespace BravoNor.Cheats
{
	/// <summary>
	/// Debug settings of a game: a fake network latency (milliseconds) put before the local
	/// player's moves, none unless set.
	/// </summary>
	public class DebugConfig
	{
		public int FakePvpLatencyTimeInMilliseconds;
	}
}
