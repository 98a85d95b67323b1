/*
 * When the prefab is instantiated, the screen wires the previous, next and close buttons and shows
 * the config's initial item. ShowItem wraps or rejects the requested index and stores the accepted
 * one in Index. It toggles the paging buttons at the ends, then fills the name, stats, colour and
 * lock icon from hero data or card data, depending on the item.
 */
using BravoNor.Core.Data;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Game;
using BravoNor.Inventory;
using UnityEngine;

namespace BravoNor.CardInspection
{
	/// <summary>
	/// The inspection overlay screen: shows one item of the config at a time, pages through them
	/// (around the ends when Wrapping is set) and closes on the close button.
	/// </summary>
	public class CardInspectionOverlayLoadableScreen : Common.PrefabListLoadableScreen
	{
		[Inject]
		public ScreenLoader ScreenLoader { private get; set; }

		[Inject]
		public CardDataProvider CardDataProvider { private get; set; }

		[Inject]
		public HeroDataService HeroDataService { private get; set; }

		[Inject]
		public PlayerInventoryHolder PlayerInventoryHolder { private get; set; }

		public CardInspectionOverlayConfig Config;

		private CardInspectionOverlayView View;
		/// <summary>
		/// Index of the item on show. It changes only when ShowItem accepts an index, and the
		/// paging buttons step relative to it.
		/// </summary>
		private int Index;

		protected override void PrefabInstantiated(string prefabPath, GameObject instantiatedObject)
		{
			View = instantiatedObject.GetComponent<CardInspectionOverlayView>();
			// Each handler reads Index at tap time, so paging always steps from the item currently
			// shown.
			View.PreviousButton.TapSignal.AddListener(() => ShowItem(Index - 1));
			View.NextButton.TapSignal.AddListener(() => ShowItem(Index + 1));
			View.CloseButton.TapSignal.AddListener(() => ScreenLoader.PopScreens(1));
			ShowItem(Config.InitiallyViewedItemIndex);
		}

		private void ShowItem(int index)
		{
			int count = Config.ItemsToBeViewed.Count;
			if (Config.Wrapping)
			{
				// This also wraps negative numbers. With 5 items, -1 becomes (-1 % 5 + 5) % 5 = 4,
				// and 5 becomes 0.
				index = (index % count + count) % count;
			}
			// Without wrapping, an out-of-range request, such as previous on the first item,
			// leaves the current item showing.
			if (index < 0 || index >= count)
			{
				return;
			}
			Index = index;
			// With wrapping on, both buttons stay visible. Otherwise previous hides on the first
			// item and next on the last.
			View.PreviousButton.gameObject.SetActive(Config.Wrapping || index > 0);
			View.NextButton.gameObject.SetActive(Config.Wrapping || index < count - 1);

			InspectionItem item = Config.ItemsToBeViewed[index];
			if (item.IsHero())
			{
				HeroConfig hero = HeroDataService.GetHero(item.HeroId);
				int owned;
				// A hero missing from the inventory leaves owned at 0, so it counts as unowned.
				PlayerInventoryHolder.GetLocalPlayerInventory().Heroes.TryGetValue(item.HeroId, out owned);
				View.NameLabel.SetKey(HeroTextConstants.GetNameLocKey(item.HeroId));
				View.StatsText.text = hero.Faction.ToString();
				View.ColorView.SetCardColor(hero.Colors);
				View.LockedIcon.SetActive(Config.LockUnownedHeroes && owned <= 0);
				return;
			}
			CardData card = CardDataProvider.GetCardData(item.CardId);
			View.NameLabel.SetKey(CardTextConstants.GetName(card.PrefabName));
			View.StatsText.text = card.IsFighter
				? string.Format("{0} {1}, cost {2}, {3}/{4}", card.Rarity, card.Faction, card.DisplaySunCost, card.DisplayAttack, card.DisplayHealth)
				: string.Format("{0} {1}, cost {2}", card.Rarity, card.Faction, card.DisplaySunCost);
			View.ColorView.SetCardColor(card.Color);
			// Cards are never shown locked.
			View.LockedIcon.SetActive(false);
		}
	}
}
