using System.Collections.Generic;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.CustomDeckList;
using BravoNor.Game;

namespace BravoNor.DeckEditor
{
	using CustomDeckList = BravoNor.Engine.Data.CustomDeckList;

	/// <summary>
	/// Saves the edited deck among the selected hero's custom decks, under its id as the file name;
	/// the hero's superpowers go with it.
	/// </summary>
	public class DefaultDeckEditorDeckSaver : DeckEditorDeckSaver
	{
		[Inject]
		public CustomDeckListProvider CustomDeckListProvider { private get; set; }

		[Inject]
		public HeroDataService HeroDataService { private get; set; }

		[Inject]
		public GameConfig GameConfig { private get; set; }

		private string DeckId;

		public void SetDeckId(string deckId)
		{
			DeckId = deckId;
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
			string heroId = GameConfig.PlayerSelectionData.HeroId;
			DeckData deckData = new DeckData { DeckName = deckName };
			deckData.MainDeckCardIds.AddRange(cards);
			deckData.SuperpowerPoolCardIds.AddRange(HeroDataService.GetHero(heroId).SuperpowerCardIds);
			CustomDeckList deck = FindDeck();
			CustomDeckListProvider.PersistDeck(heroId, deckData, deckName, DeckId, deck != null ? deck.ThemeName : null);
		}

		public void DeleteDeck()
		{
			CustomDeckListProvider.ClearDeckAndPersist(DeckId);
		}

		private CustomDeckList FindDeck()
		{
			return CustomDeckListProvider.GetDeckListsForHero(GameConfig.PlayerSelectionData.HeroId).Find(deck => deck.DeckFileName == DeckId);
		}
	}
}
