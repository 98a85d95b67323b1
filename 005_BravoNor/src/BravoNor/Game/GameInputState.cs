namespace BravoNor.Game
{
	/// <summary>
	/// What the local player's input does now: nothing while watching the game, or pick a card to
	/// play.
	/// </summary>
	public enum GameInputState
	{
		Observing,
		SelectCardToPlayActive
	}
}
