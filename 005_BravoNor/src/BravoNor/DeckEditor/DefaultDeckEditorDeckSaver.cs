using System.Collections.Generic;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.CustomDeckList;

namespace BravoNor.DeckEditor
{
	using CustomDeckList = BravoNor.Engine.Data.CustomDeckList;

	/// <summary>
	/// Saves the edited deck among its hero's custom decks, under its id as the file name; the
	/// hero's superpowers go with it.
	/// </summary>
	public class DefaultDeckEditorDeckSaver : DeckEditorDeckSaver
	{
		[Inject]
		public CustomDeckListProvider CustomDeckListProvider { private get; set; }

		[Inject]
		public HeroDataService HeroDataService { private get; set; }

		private string DeckId;
		private string HeroId;

		public void SetDeckId(string deckId)
		{
			DeckId = deckId;
		}

		public void SetHeroId(string heroId)
		{
			HeroId = heroId;
		}

		/// <summary>
		/// Empty for a deck not saved yet.
		/// </summary>
		public string GetDeckName()
		{
			CustomDeckList deck = FindDeck();
			return deck != null ? deck.DeckName : string.Empty;
		}

		public void SaveOverDeck(string deckName, IEnumerable<int> cards)
		{
			DeckData deckData = new DeckData { DeckName = deckName };
			deckData.MainDeckCardIds.AddRange(cards);
			deckData.SuperpowerPoolCardIds.AddRange(HeroDataService.GetHero(HeroId).SuperpowerCardIds);
			CustomDeckList deck = FindDeck();
			CustomDeckListProvider.PersistDeck(HeroId, deckData, deckName, DeckId, deck != null ? deck.ThemeName : null);
		}

		public void DeleteDeck()
		{
			CustomDeckListProvider.ClearDeckAndPersist(DeckId);
		}

		private CustomDeckList FindDeck()
		{
			return CustomDeckListProvider.GetDeckListsForHero(HeroId).Find(deck => deck.DeckFileName == DeckId);
		}
	}
}
