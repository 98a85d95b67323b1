using System.Collections.Generic;

namespace BravoNor.Core.Utilities
{
	/// <summary>
	/// Gives the data of every card in the game, by id.
	/// </summary>
	public interface CardDataProvider
	{
		CardData GetCardData(int cardGuid);

		int GetGuid(CardData cardData);

		/// <summary>
		/// Adds every card id to the list, in the order the cards are listed.
		/// </summary>
		void GetAllCardIds(List<int> cardIds);

		void GetAllCards(List<CardData> cards);
	}
}
