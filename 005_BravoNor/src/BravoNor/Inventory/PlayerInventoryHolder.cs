using System.Collections.Generic;
using BravoNor.Engine.Data;
using BravoNor.Identity;
using Newtonsoft.Json;
using UnityEngine;

namespace BravoNor.Inventory
{
	/// <summary>
	/// The local player's cards and heroes, kept in the "PlayerInventory" file. A player with none
	/// saved starts from the starter inventory in Resources/Data/StarterInventory.
	/// </summary>
	public class PlayerInventoryHolder : AbstractIdentityBasedPersister<PlayerInventory>
	{
		private PlayerInventory Inventory;

		protected override string GetFileName()
		{
			return "PlayerInventory";
		}

		public PlayerInventory GetLocalPlayerInventory()
		{
			if (Inventory == null)
			{
				Inventory = LoadOrCreate();
				if (Inventory.Cards == null)
				{
					Inventory = JsonConvert.DeserializeObject<PlayerInventory>(Resources.Load<TextAsset>("Data/StarterInventory").text);
				}
			}
			return Inventory;
		}

		/// <summary>
		/// True: a player with none saved has the starter inventory.
		/// </summary>
		public bool HasLocalPlayerInventory()
		{
			return GetLocalPlayerInventory() != null;
		}

		/// <summary>
		/// Forgets the saved inventory: the next read starts from the starter inventory.
		/// </summary>
		public void Clear()
		{
			Inventory = null;
			Delete();
		}

		/// <summary>
		/// Adds the copies to the inventory and saves it.
		/// </summary>
		public void AddCards(Dictionary<int, int> cardsToAdd)
		{
			PlayerInventory inventory = GetLocalPlayerInventory();
			foreach (KeyValuePair<int, int> card in cardsToAdd)
			{
				int owned;
				inventory.Cards.TryGetValue(card.Key, out owned);
				inventory.Cards[card.Key] = owned + card.Value;
			}
			Write(inventory);
		}
	}
}
