/*
 * Walks the hero list in order and keeps each hero whose inventory count is above zero and whose
 * faction matches. A hero absent from the inventory or held with count 0 is left out. Because of
 * the && order, hero data is looked up only for owned heroes.
 */
using System.Collections.Generic;
using BravoNor.Core.Services;
using BravoNor.Engine;
using BravoNor.Inventory;

namespace BravoNor.HeroSelect
{
	/// <summary>
	/// The heroes of a faction the player owns, in hero list order.
	/// </summary>
	public class UnlockedHeroesSelector
	{
		[Inject]
		public HeroDataService HeroDataService { private get; set; }

		[Inject]
		public PlayerInventoryHolder PlayerInventoryHolder { private get; set; }

		public IList<string> GetUnlockedHeroes(FactionType faction)
		{
			Dictionary<string, int> ownedHeroes = PlayerInventoryHolder.GetLocalPlayerInventory().Heroes;
			List<string> unlocked = new List<string>();
			foreach (string heroId in HeroDataService.GetAllHeroIds())
			{
				int count;
				if (ownedHeroes.TryGetValue(heroId, out count) && count > 0 && HeroDataService.GetHero(heroId).Faction == faction)
				{
					unlocked.Add(heroId);
				}
			}
			return unlocked;
		}
	}
}
