using System.Collections.Generic;

namespace BravoNor.Inventory
{
	/// <summary>
	/// Reads counts out of the inventory's card and hero tables; an item not listed counts 0.
	/// </summary>
	public static class PlayerInventoryUtility
	{
		public static int GetCardInventoryCount(int cardId, Dictionary<int, int> cards)
		{
			int count;
			cards.TryGetValue(cardId, out count);
			return count;
		}

		public static int GetHeroInventoryCount(string heroId, Dictionary<string, int> heroes)
		{
			int count;
			heroes.TryGetValue(heroId, out count);
			return count;
		}
	}
}
