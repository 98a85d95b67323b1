using System.Collections.Generic;

namespace BravoNor.DeckEditor
{
	/// <summary>
	/// The cards that are new to one deck, by card id: the new copies not yet seen in the deck and
	/// whether the card is new to the player.
	/// </summary>
	public class NewCardDataForDeck
	{
		public class NewCardDataForDeckEntry
		{
			public int RelevantNewCopies;
			public bool IsBrandNew;
		}

		public readonly Dictionary<int, NewCardDataForDeckEntry> CardIdsToRelevantNewCopies = new Dictionary<int, NewCardDataForDeckEntry>();
	}
}
