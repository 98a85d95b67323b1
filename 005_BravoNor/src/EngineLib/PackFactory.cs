using BravoNor.Core.Utilities;
using BravoNor.Engine.Data;

namespace EngineLib
{
	/// <summary>
	/// The rules of what a booster pack may give.
	/// </summary>
	public static class PackFactory
	{
		/// <summary>
		/// The most copies of a card a deck holds; a pack gives no copy beyond them.
		/// </summary>
		private const int MaxCopiesInDeck = 4;

		/// <summary>
		/// A card can be a reward when it exists, is not a superpower (those come with heroes) and
		/// the player owns fewer copies than a deck can hold.
		/// </summary>
		public static bool EligibleAsReward(ICardDataProvider cardDataProvider, PlayerInventory inventory, string cardId)
		{
			CardData card = cardDataProvider.GetCard(cardId);
			if (card == null || card.IsPower)
			{
				return false;
			}
			int owned;
			inventory.Cards.TryGetValue(card.Guid, out owned);
			return owned < MaxCopiesInDeck;
		}
	}
}
