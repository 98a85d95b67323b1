using System.Collections.Generic;

namespace BravoNor.DeckEditor
{
	/// <summary>
	/// Saves or deletes the deck a deck editor edits.
	/// </summary>
	public interface DeckEditorDeckSaver
	{
		void SetDeckId(string deckId);

		void SetHeroId(string heroId);

		string GetDeckName();

		void SaveOverDeck(string deckName, IEnumerable<int> cards);

		void DeleteDeck();
	}
}
