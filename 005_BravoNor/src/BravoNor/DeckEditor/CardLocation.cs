namespace BravoNor.DeckEditor
{
	/// <summary>
	/// Where a card stands on a card screen.
	/// </summary>
	public enum CardLocation
	{
		Owned,
		Unowned,
		Deck,
		Superpower
	}
}
