using System.Collections.Generic;
using BravoNor.Core.Utilities;
using BravoNor.Engine.Data;

namespace BravoNor.CustomDeckList
{
    /// <summary>
    /// Interface for providing saving and loading of custom deck lists.
    /// </summary>
    public interface CustomDeckListProvider
	{
		/// <summary>
		/// Retrieves all deck lists for a specified hero.
		/// </summary>
		/// <returns>The deck lists data.</returns>
		/// <param name="heroId">Hero id.</param>
		List<BravoNor.Engine.Data.CustomDeckList> GetDeckListsForHero(string heroId);

		/// <summary>
		/// Clears a deck by the file name it is kept under.
		/// </summary>
		/// <param name="deckFileName">Deck file name.</param>
		void ClearDeckAndPersist(string deckFileName);

		/// <summary>
		/// Clears all decks.
		/// </summary>
		void ClearAllDecksAndPersist();

		/// <summary>
		/// Persists the deck.
		/// </summary>
		/// <param name="heroId">Hero id.</param>
		/// <param name="deck">Deck data.</param>
		/// <param name="name">Name of the deck.</param>
        /// <param name="fileName">
        /// File name of the themed deck to use for visuals.
        /// Optional can be undefined if no theme exists.
        /// </param>
        /// <param name="themeName">
        /// Theme of the deck to use for visuals in the decklist.
        /// Optional can be null if no theme exists.
        /// </param>
		void PersistDeck(string heroId, DeckData deck, string name, string fileName, string themeName);
	}
}
