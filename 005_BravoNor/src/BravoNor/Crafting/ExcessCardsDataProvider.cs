using System.Collections.Generic;

namespace BravoNor.Crafting
{
	public interface ExcessCardsDataProvider
	{
		/// <summary>
		/// The copies owned beyond what a deck can hold, by card id; cards with none are left out.
		/// </summary>
		Dictionary<int, int> GetExcessCardCounts();
	}
}
