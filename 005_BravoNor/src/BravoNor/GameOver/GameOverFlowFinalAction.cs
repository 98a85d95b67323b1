namespace BravoNor.GameOver
{
	/// <summary>
	/// Where the player goes when the screens after a game are done.
	/// </summary>
	public enum GameOverFlowFinalAction
	{
		ReturnToHq,
		StartNewPvpGame,
		PlayAgain,
		NextBattle
	}
}
