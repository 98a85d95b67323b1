using System;
using System.Collections.Generic;
using BravoNor.Application;
using BravoNor.Engine.Data;
using BravoNor.LocalDataStore;

namespace BravoNor.Inventory
{
	/// <summary>
	/// Adds the cards to the local inventory, marks them new (brand new when none was owned) and
	/// stamps the time new cards were last received.
	/// </summary>
	public class AddCardsToLocalPlayerInventoryCommand : HeroesCommand
	{
		[Inject]
		public Dictionary<int, int> CardsToAdd { private get; set; }

		[Inject]
		public PlayerInventoryHolder PlayerInventoryHolder { private get; set; }

		[Inject]
		public NewCardDataProvider NewCardDataProvider { private get; set; }

		[Inject]
		public LocalDataProvider LocalDataProvider { private get; set; }

		public override void Execute()
		{
			PlayerInventory inventory = PlayerInventoryHolder.GetLocalPlayerInventory();
			foreach (KeyValuePair<int, int> card in CardsToAdd)
			{
				NewCardDataProvider.AddNewCardRecord(card.Key, !inventory.Cards.ContainsKey(card.Key), card.Value);
			}
			PlayerInventoryHolder.AddCards(CardsToAdd);
			NewCardDataProvider.PersistChanges();
			LocalDataProvider.GetLocalData().LastReceivedNewCards = DateTime.UtcNow;
			LocalDataProvider.PersistLocalData();
		}
	}
}
