using System.Collections.Generic;
using BravoNor.Core.Utilities;
using BravoNor.Engine.Data;

namespace BravoNor.DeckEditor
{
	/// <summary>
	/// Checks the decks edited on card screens.
	/// </summary>
	public class DeckEditorDeckValidator
	{
		public enum DeckValidity
		{
			Success,
			TooFewCards,
			TooManyCards,
			CardsNotOwned
		}

		/// <summary>
		/// A deck is valid with exactly the required count of main deck cards, each owned in as many
		/// copies as it holds.
		/// </summary>
		public DeckValidity GetValidityOfDeck(string heroId, DeckData deck, int requiredCount, PlayerInventory inventory)
		{
			if (SanitizeDeckList(heroId, deck, inventory).Count < deck.MainDeckCardIds.Count)
			{
				return DeckValidity.CardsNotOwned;
			}
			if (deck.MainDeckCardIds.Count < requiredCount)
			{
				return DeckValidity.TooFewCards;
			}
			return deck.MainDeckCardIds.Count > requiredCount ? DeckValidity.TooManyCards : DeckValidity.Success;
		}

		/// <summary>
		/// The deck's main deck cards without the copies the inventory does not hold, in order.
		/// </summary>
		public List<int> SanitizeDeckList(string heroId, DeckData deck, PlayerInventory inventory)
		{
			Dictionary<int, int> left = new Dictionary<int, int>(inventory.Cards);
			List<int> kept = new List<int>();
			foreach (int cardId in deck.MainDeckCardIds)
			{
				int owned;
				if (left.TryGetValue(cardId, out owned) && owned > 0)
				{
					left[cardId] = owned - 1;
					kept.Add(cardId);
				}
			}
			return kept;
		}
	}
}
