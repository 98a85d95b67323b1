using System.Collections.Generic;
using BravoNor.Engine.Data;
using BravoNor.Inventory;

namespace BravoNor.DeckEditor
{
	/// <summary>
	/// Which of the deck editor's new cards ("deckeditor" records) each deck has not shown yet: a
	/// deck's new copies are those received since it last cleared them, for the run.
	/// </summary>
	public class NewCardDataForDeckProvider
	{
		private const string DECK_EDITOR_LOCATION = "deckeditor";

		[Inject]
		public NewCardDataProvider NewCardDataProvider { private get; set; }

		private readonly Dictionary<string, Dictionary<int, int>> SeenCopiesByDeck = new Dictionary<string, Dictionary<int, int>>();

		public NewCardDataForDeck GetNewCardDataForDeck(string deckId)
		{
			NewCardDataForDeck data = new NewCardDataForDeck();
			Dictionary<int, int> seen = GetSeenCopies(deckId);
			foreach (KeyValuePair<int, NewCardData> entry in NewCardDataProvider.GetAllNewCardDataForLocation(DECK_EDITOR_LOCATION))
			{
				int seenCopies;
				seen.TryGetValue(entry.Key, out seenCopies);
				int relevant = entry.Value.NewCopies - seenCopies;
				if (relevant > 0)
				{
					data.CardIdsToRelevantNewCopies[entry.Key] = new NewCardDataForDeck.NewCardDataForDeckEntry
					{
						RelevantNewCopies = relevant,
						IsBrandNew = entry.Value.IsBrandNew
					};
				}
			}
			return data;
		}

		/// <summary>
		/// The deck has now shown every new copy there is.
		/// </summary>
		public void ClearNewCardDataForDeck(string deckId)
		{
			Dictionary<int, int> seen = GetSeenCopies(deckId);
			foreach (KeyValuePair<int, NewCardData> entry in NewCardDataProvider.GetAllNewCardDataForLocation(DECK_EDITOR_LOCATION))
			{
				seen[entry.Key] = entry.Value.NewCopies;
			}
		}

		private Dictionary<int, int> GetSeenCopies(string deckId)
		{
			Dictionary<int, int> seen;
			if (!SeenCopiesByDeck.TryGetValue(deckId ?? string.Empty, out seen))
			{
				seen = new Dictionary<int, int>();
				SeenCopiesByDeck[deckId ?? string.Empty] = seen;
			}
			return seen;
		}
	}
}
