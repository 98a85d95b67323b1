/*
 * Fills a card-count holder for the deck editor from four sources for one hero: the deck's cards,
 * the player's inventory, every card in the game and the hero's superpowers. DeckId and HeroId
 * must be set before AddCardsToHolder is called. The deck comes from the override when one is set.
 * Otherwise it is the hero's saved deck whose file name equals DeckId, or empty when no deck
 * matches.
 */
using System.Collections.Generic;
using BravoNor.Core.Data;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.CustomDeckList;
using BravoNor.HeroSelect;
using BravoNor.Inventory;

namespace BravoNor.DeckEditor
{
	using CustomDeckList = BravoNor.Engine.Data.CustomDeckList;

	/// <summary>
	/// The deck editor's cards for the deck's hero: the deck's cards (saved under DeckId, or the
	/// override while one is set), the copies the player owns besides them, the hero's cards not
	/// owned, and the hero's superpowers.
	/// </summary>
	public class PlayerDeckDeckEditorDataProvider : CardScreenDataProvider
	{
		public string DeckId;
		public string HeroId;

		[Inject]
		public CustomDeckListProvider CustomDeckListProvider { private get; set; }

		[Inject]
		public HeroDataService HeroDataService { private get; set; }

		[Inject]
		public CardDataProvider CardDataProvider { private get; set; }

		[Inject]
		public PlayerInventoryHolder PlayerInventoryHolder { private get; set; }

		/// <summary>
		/// When not null, this replaces the saved deck entirely. It holds the caller's list itself,
		/// not a copy.
		/// </summary>
		private List<int> DeckContentsOverride;

		public void SetDeckContentsOverride(List<int> cards)
		{
			DeckContentsOverride = cards;
		}

		public void AddCardsToHolder(CardScreenCardCountHolder holder)
		{
			HeroConfig hero = HeroDataService.GetHero(HeroId);
			Dictionary<int, int> owned = PlayerInventoryHolder.GetLocalPlayerInventory().Cards;
			Dictionary<int, int> inDeck = new Dictionary<int, int>();
			// Powers are skipped. Every other deck card is added once per copy and counted in
			// inDeck, so a card listed twice adds two Deck entries and counts 2.
			foreach (int cardId in GetDeckCards())
			{
				if (!CardDataProvider.GetCardData(cardId).IsPower)
				{
					int count;
					inDeck.TryGetValue(cardId, out count);
					inDeck[cardId] = count + 1;
					holder.AddCard(cardId, CardLocation.Deck, 1);
				}
			}

			List<CardData> cards = new List<CardData>();
			CardDataProvider.GetAllCards(cards);
			foreach (CardData card in cards)
			{
				// Only non-power cards of the hero's faction are offered, and only if their colour
				// is None or one of the hero's colours.
				if (card.IsPower || card.Faction != hero.Faction || (card.Color != Engine.Components.CardColor.None && !CardColorUtils.HasFlag(hero.Colors, card.Color)))
				{
					continue;
				}
				int ownedCopies;
				owned.TryGetValue(card.Guid, out ownedCopies);
				int deckCopies;
				inDeck.TryGetValue(card.Guid, out deckCopies);
				// With 3 owned and 2 in the deck, 1 goes to Owned. With 2 owned and 2 in the deck,
				// nothing is added. An unowned card adds one Unowned entry whatever the deck
				// holds.
				if (ownedCopies == 0)
				{
					holder.AddCard(card.Guid, CardLocation.Unowned, 1);
				}
				else if (ownedCopies > deckCopies)
				{
					holder.AddCard(card.Guid, CardLocation.Owned, ownedCopies - deckCopies);
				}
			}

			foreach (int superpowerId in hero.SuperpowerCardIds)
			{
				holder.AddCard(superpowerId, CardLocation.Superpower, 1);
			}
		}

		private List<int> GetDeckCards()
		{
			if (DeckContentsOverride != null)
			{
				return DeckContentsOverride;
			}
			CustomDeckList deck = CustomDeckListProvider.GetDeckListsForHero(HeroId).Find(d => d.DeckFileName == DeckId);
			return deck != null ? deck.Cards : new List<int>();
		}
	}
}
