/*
 * Takes the hero ids injected with the command and creates the heroes map if it is absent. It
 * gives each new id a count of 1, then writes the inventory back.
 */
using System.Collections.Generic;
using BravoNor.Application;
using BravoNor.Engine.Data;

namespace BravoNor.Inventory
{
	/// <summary>
	/// Gives the local player each hero not owned yet and saves the inventory.
	/// </summary>
	public class AddHeroesToLocalPlayerInventoryCommand : HeroesCommand
	{
		[Inject]
		public List<string> HeroIds { private get; set; }

		[Inject]
		public PlayerInventoryHolder PlayerInventoryHolder { private get; set; }

		public override void Execute()
		{
			PlayerInventory inventory = PlayerInventoryHolder.GetLocalPlayerInventory();
			if (inventory.Heroes == null)
			{
				inventory.Heroes = new Dictionary<string, int>();
			}
			foreach (string heroId in HeroIds)
			{
				// Existing entries keep their count, so heroes already owned and duplicate ids in
				// the list are not added twice.
				if (!inventory.Heroes.ContainsKey(heroId))
				{
					inventory.Heroes[heroId] = 1;
				}
			}
			PlayerInventoryHolder.Write(inventory);
		}
	}
}
