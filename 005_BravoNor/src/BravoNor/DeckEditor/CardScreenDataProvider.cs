namespace BravoNor.DeckEditor
{
	/// <summary>
	/// Gives a card screen the cards it shows, each with its location and count.
	/// </summary>
	public interface CardScreenDataProvider
	{
		void AddCardsToHolder(CardScreenCardCountHolder holder);
	}
}
