using System.Collections.Generic;
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Core.Utilities;
using BravoNor.Engine.Components;
using BravoNor.Engine.Data;
using BravoNor.Inventory;
using BravoNor.PackOpening;
using BravoNor.UI;

namespace BravoNor.Store
{
	/// <summary>
	/// The store, as far as this build has it (its screen of offers is not in the tree): the
	/// booster packs waiting in the player's inventory are opened here. Their cards and heroes go
	/// into the inventory, the packs leave it (saved), each pack's opening is reported and the
	/// pack-opening screen shows them. With no pack waiting, the store previews what the packs on
	/// offer could hold.
	/// </summary>
	public class ShowStoreCommand : HeroesCommand
	{
		private const string PACK_PREVIEW_SCREEN_NAME = "PackPreview";
		private const string PACK_PREVIEW_PREFAB_PATH = "Prefabs/UI/Store/PackPreviewScreen";

		[Inject] public PlayerInventoryHolder PlayerInventoryHolder { private get; set; }
		[Inject] public CardDataProvider CardDataProvider { private get; set; }
		[Inject] public AddCardsToLocalPlayerInventorySignal AddCardsToLocalPlayerInventorySignal { private get; set; }
		[Inject] public PackOpenedSignal PackOpenedSignal { private get; set; }
		[Inject] public ShowPackOpeningScreenSignal ShowPackOpeningScreenSignal { private get; set; }
		[Inject] public PackDataModel PackDataModel { private get; set; }
		[Inject] public ScreenLoader ScreenLoader { private get; set; }
		[Inject] public PrefabListLoadableScreenWithContext Screen { private get; set; }

		public override void Execute()
		{
			List<UnopenedBoosterPack> packs = PlayerInventoryHolder.GetLocalPlayerInventory().UnopenedBoosterPacks;
			if (packs != null && packs.Count > 0)
			{
				OpenPacks(new List<UnopenedBoosterPack>(packs));
			}
			else
			{
				ShowPackPreview();
			}
		}

		private void OpenPacks(List<UnopenedBoosterPack> packs)
		{
			PackOpeningScreenConfig config = new PackOpeningScreenConfig();
			PlayerInventory inventory = PlayerInventoryHolder.GetLocalPlayerInventory();
			foreach (UnopenedBoosterPack pack in packs)
			{
				Dictionary<int, int> cards = new Dictionary<int, int>();
				PackOpeningScreenConfig.PackAndRewards packAndRewards = new PackOpeningScreenConfig.PackAndRewards { PackArtAsset = pack.PackTypeId };
				foreach (BoosterPackContents item in pack.Contents)
				{
					packAndRewards.Rewards.Add(CreateRewardDisplay(item));
					if (item.IsHero)
					{
						int owned;
						inventory.Heroes.TryGetValue(item.Id, out owned);
						inventory.Heroes[item.Id] = owned + 1;
					}
					else
					{
						int cardId = int.Parse(item.Id);
						int count;
						cards.TryGetValue(cardId, out count);
						cards[cardId] = count + 1;
					}
				}
				config.Packs.Add(packAndRewards);
				inventory.UnopenedBoosterPacks.Remove(pack);

				// Adding the cards saves the inventory, with the pack's heroes added and the pack
				// gone; its metrics then report the balances as this pack left them.
				AddCardsToLocalPlayerInventorySignal.Dispatch(cards);
				PackOpenedSignal.Dispatch(pack);
			}
			ShowPackOpeningScreenSignal.Dispatch(config);
		}

		/// <summary>
		/// Heroes show at the top rarity; a card shows at its own.
		/// </summary>
		private PackOpeningScreenConfig.PackRewardDisplay CreateRewardDisplay(BoosterPackContents item)
		{
			return new PackOpeningScreenConfig.PackRewardDisplay
			{
				Type = item.IsHero ? PackReward.RewardType.Hero : PackReward.RewardType.Card,
				AssetId = item.Id,
				Rarity = item.IsHero ? RarityValue.R4 : CardDataProvider.GetCardData(int.Parse(item.Id)).Rarity
			};
		}

		private void ShowPackPreview()
		{
			Screen.Name = PACK_PREVIEW_SCREEN_NAME;
			Screen.PrefabPaths.Add(PACK_PREVIEW_PREFAB_PATH);
			Screen.Context = new PackPreviewScreenContext
			{
				PackIds = new List<string>(PackDataModel.GetPackDataCollection().GetCatalog().GetAllPackDefinitions().Keys)
			};
			Screen.ScreenConfig.HudConfig = TopHudConfig.HiddenConfig;
			ScreenLoader.OverlayScreenAsync(Screen);
		}
	}
}
