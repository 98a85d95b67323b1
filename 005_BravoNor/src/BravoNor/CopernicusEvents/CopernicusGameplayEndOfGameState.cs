namespace BravoNor.CopernicusEvents
{
	/// <summary>
	/// How a tracked game ended.
	/// </summary>
	public enum CopernicusGameplayEndOfGameState
	{
		Won,
		Lost,
		PlayerConceded,
		PlayerInactivity,
		OpponentConceded,
		OpponentDisconnected,
		NetworkError,
		ServerError,
		QuitApp
	}
}
