using System.Collections.Generic;
using BravoNor.Core.Utilities;
using BravoNor.Inventory;

namespace BravoNor.Crafting
{
	/// <summary>
	/// A deck holds four copies of a card and one of a superpower; owned copies beyond that are
	/// excess.
	/// </summary>
	public class ExcessCardsDataProviderImpl : ExcessCardsDataProvider
	{
		[Inject]
		public PlayerInventoryHolder PlayerInventoryHolder { private get; set; }

		[Inject]
		public CardDataProvider CardDataProvider { private get; set; }

		public Dictionary<int, int> GetExcessCardCounts()
		{
			Dictionary<int, int> excess = new Dictionary<int, int>();
			foreach (KeyValuePair<int, int> card in PlayerInventoryHolder.GetLocalPlayerInventory().Cards)
			{
				int maxInDeck = CardDataProvider.GetCardData(card.Key).IsPower ? 1 : 4;
				if (card.Value > maxInDeck)
				{
					excess[card.Key] = card.Value - maxInDeck;
				}
			}
			return excess;
		}
	}
}
