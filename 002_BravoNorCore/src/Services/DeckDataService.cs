using BravoNor.Core.Utilities;

namespace BravoNor.Core.Services
{
	public interface DeckDataService
	{
		/// <summary>
		/// Throws MissingDeckException for an id with no deck.
		/// </summary>
		DeckData GetDeck(string deckId);
	}
}
