using System.Collections.Generic;
using BravoNor.Core.Utilities;

namespace BravoNor.Inventory
{
	/// <summary>
	/// How many copies of the Silver-set cards the player can still collect, up to the copies a
	/// deck holds.
	/// </summary>
	public class SilverCardsInfoProvider
	{
		private const int MAX_COPIES = 4;

		[Inject]
		public CardDataProvider CardDataProvider { private get; set; }

		[Inject]
		public PlayerInventoryHolder PlayerInventoryHolder { private get; set; }

		public int GetSilverCardsRemainingCount()
		{
			var cards = new List<CardData>();
			CardDataProvider.GetAllCards(cards);
			var owned = PlayerInventoryHolder.GetLocalPlayerInventory().Cards;
			int remaining = 0;
			foreach (CardData card in cards)
			{
				if (CardData.IsRarityZero(card.Set))
				{
					int count;
					owned.TryGetValue(card.Guid, out count);
					remaining += System.Math.Max(0, MAX_COPIES - count);
				}
			}
			return remaining;
		}
	}
}
