using System;
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Data;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Utilities;
using BravoNor.Multiplayer.Networking;
using BravoNor.NetworkRequest;

namespace BravoNor.Inventory
{
	/// <summary>
	/// Brings the player's data in line with the server's. The inventory is the only data the
	/// server changes (a sale of cards, say): its sync asks the server for the changes made since
	/// the last sync ("v1/syncInventory" on the crafting server) and applies them to the local
	/// inventory, which is saved. The card data is the game's own and needs no sync. The
	/// completion actions run each time a sync is done, until they are removed.
	/// </summary>
	public class PlayerDataSyncCoordinator : ISyncCoordinator
	{
		private const string SYNC_INVENTORY_API = "v1/syncInventory";

		[Inject] public WebRequestFactory WebRequestFactory { private get; set; }
		[Inject] public WebRequestProcessor WebRequestProcessor { private get; set; }
		[Inject] public ServerEnvironment ServerEnvironment { private get; set; }
		[Inject] public PlayerInventoryHolder PlayerInventoryHolder { private get; set; }
		[Inject] public ChannelLogger ChannelLogger { private get; set; }

		private readonly HashSet<SyncDataType> RequestedData = new HashSet<SyncDataType>();
		private readonly List<Action<ServerSyncResults>> SyncCompleteActions = new List<Action<ServerSyncResults>>();

		public void RequestSyncLevel(SyncDataType dataType, SyncLevelRequired level)
		{
			RequestedData.Add(dataType);
		}

		public void AddSyncCompleteAction(Action<ServerSyncResults> action)
		{
			SyncCompleteActions.Add(action);
		}

		public void RemoveSyncCompleteAction(Action<ServerSyncResults> action)
		{
			SyncCompleteActions.Remove(action);
		}

		public void SyncData()
		{
			if (!RequestedData.Remove(SyncDataType.Inventory))
			{
				RequestedData.Clear();
				Complete();
				return;
			}
			RequestedData.Clear();
			WebRequest request = WebRequestFactory.CreateSerializedJsonPostRequest<InventoryChangesDto>(
				ServerEnvironment.GetBaseCraftingUrl() + SYNC_INVENTORY_API, ApplyInventoryChanges, HandleSyncFailure);
			WebRequestFactory.AddAuthTokenHeaders(request);
			WebRequestFactory.AddVersionsHeaders(request);
			WebRequestProcessor.Process(request);
		}

		private void ApplyInventoryChanges(InventoryChangesDto changes)
		{
			PlayerInventory inventory = PlayerInventoryHolder.GetLocalPlayerInventory();
			foreach (KeyValuePair<string, int> card in changes.cards)
			{
				int cardId = int.Parse(card.Key);
				int count = PlayerInventoryUtility.GetCardInventoryCount(cardId, inventory.Cards) + card.Value;
				if (count > 0)
				{
					inventory.Cards[cardId] = count;
				}
				else
				{
					inventory.Cards.Remove(cardId);
				}
			}
			inventory.Sparks += changes.sparks;
			PlayerInventoryHolder.Write(inventory);
			ChannelLogger.LogDebug("Sync", string.Format("Inventory synced: {0} card kinds changed, {1} sparks gained, {2} sparks now", changes.cards.Count, changes.sparks, inventory.Sparks));
			Complete();
		}

		private void HandleSyncFailure(ServerErrorResponseDto error)
		{
			ChannelLogger.LogError("Sync", "Inventory sync failed: " + error.ErrorDetail);
			Complete();
		}

		private void Complete()
		{
			ServerSyncResults results = new ServerSyncResults();
			foreach (Action<ServerSyncResults> action in SyncCompleteActions.ToArray())
			{
				action(results);
			}
		}
	}
}
