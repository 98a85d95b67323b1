using System.Collections.Generic;
using BravoNor.Core.Services;
using BravoNor.CustomDeckList;
using BravoNor.Game;
using BravoNor.HeroSelect;
using BravoNor.UI;
using strange.extensions.mediation.impl;

namespace BravoNor.DeckEditor.Selector
{
	using CustomDeckList = BravoNor.Engine.Data.CustomDeckList;

	/// <summary>
	/// Lists the saved decks of the faction's heroes on the view's slots, hero by hero (decks past
	/// the last slot are not shown; the one selected to play with is highlighted). A deck tapped
	/// opens in the card-screen deck editor.
	/// </summary>
	public class DeckSelectorScreenMediator : Mediator
	{
		[Inject]
		public DeckSelectorScreenView View { private get; set; }

		[Inject]
		public HeroDataService HeroDataService { private get; set; }

		[Inject]
		public CustomDeckListProvider CustomDeckListProvider { private get; set; }

		[Inject]
		public GameConfig GameConfig { private get; set; }

		[Inject]
		public ScreenLoader ScreenLoader { private get; set; }

		[Inject]
		public DeckEditorLoadableScreen Screen { private get; set; }

		/// <summary>
		/// Each shown deck's hero, index-aligned with Decks and the view's buttons.
		/// </summary>
		private readonly List<string> HeroIds = new List<string>();
		private readonly List<CustomDeckList> Decks = new List<CustomDeckList>();

		public override void OnRegister()
		{
			foreach (string heroId in HeroDataService.GetAllHeroIds())
			{
				if (HeroDataService.GetHero(heroId).Faction == View.Faction)
				{
					foreach (CustomDeckList deck in CustomDeckListProvider.GetDeckListsForHero(heroId))
					{
						HeroIds.Add(heroId);
						Decks.Add(deck);
					}
				}
			}
			for (int i = 0; i < View.Buttons.Count; i++)
			{
				DeckChoiceButton button = View.Buttons[i];
				if (i < Decks.Count)
				{
					View.MakeButtonForDeck(button, Decks[i].DeckName);
					button.TrashButton.gameObject.SetActive(false);
					button.EditButton.gameObject.SetActive(false);
					button.HighlightImage.gameObject.SetActive(GameConfig.PlayerSelectionData.DeckId == Decks[i].DeckFileName);
				}
				else
				{
					View.MakeButtonEmpty(button, false);
				}
			}
			View.OnDeckPressedSignal.AddListener(OnDeckPressed);
			View.OnDismissSignal.AddListener(OnDismiss);
		}

		public override void OnRemove()
		{
			View.OnDeckPressedSignal.RemoveListener(OnDeckPressed);
			View.OnDismissSignal.RemoveListener(OnDismiss);
		}

		/// <summary>
		/// An empty slot does nothing.
		/// </summary>
		private void OnDeckPressed(DeckChoiceButton button)
		{
			int index = View.GetButtonIndex(button);
			if (index >= Decks.Count)
			{
				return;
			}
			OnDismiss();

			Screen.Name = "DeckEditor";
			Screen.PrefabPaths.Add("Prefabs/UI/DeckEditor");
			Screen.ScreenConfig.HudConfig = TopHudConfig.HiddenConfig;
			Screen.CardScreenConfig = new DeckEditorConfig
			{
				DeckEditorControllerType = typeof(DeckEditorController),
				DeckId = Decks[index].DeckFileName,
				HeroId = HeroIds[index]
			};
			ScreenLoader.OverlayAndHideScreenAsync(Screen);
		}

		private void OnDismiss()
		{
			ScreenLoader.PopScreensAndShowPrevious();
		}
	}
}
