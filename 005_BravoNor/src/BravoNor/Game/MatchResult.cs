namespace BravoNor.Game
{
	/// <summary>
	/// How a game ended for the local player.
	/// </summary>
	public enum MatchResult
	{
		PlayerWon,
		PlayerLost
	}
}
