using System.Collections.Generic;
using BravoNor.Core.Data;
using BravoNor.Core.Utilities;
using BravoNor.Engine.Data;

namespace BravoNor.HeroSelect
{
	/// <summary>
	/// Orders the cards of the deck shown on hero select: the hero's superpowers first, in the
	/// hero's order, then cards the player has not seen, then by cost and id.
	/// </summary>
	public class HeroSelectScreenDeckSorter : IComparer<int>
	{
		public CardDataProvider CardDataProvider;
		public HeroConfig SelectedHeroConfig;
		public LocalData LocalData;

		public int Compare(int a, int b)
		{
			int superpowerA = SelectedHeroConfig.SuperpowerCardIds.IndexOf(a);
			int superpowerB = SelectedHeroConfig.SuperpowerCardIds.IndexOf(b);
			if (superpowerA != superpowerB)
			{
				if (superpowerA < 0 || superpowerB < 0)
				{
					return superpowerA < 0 ? 1 : -1;
				}
				return superpowerA.CompareTo(superpowerB);
			}
			bool unseenA = !LocalData.SeenCards.Contains(a);
			bool unseenB = !LocalData.SeenCards.Contains(b);
			if (unseenA != unseenB)
			{
				return unseenA ? -1 : 1;
			}
			int costA = CardDataProvider.GetCardData(a).DisplaySunCost;
			int costB = CardDataProvider.GetCardData(b).DisplaySunCost;
			return costA != costB ? costA.CompareTo(costB) : a.CompareTo(b);
		}
	}
}
