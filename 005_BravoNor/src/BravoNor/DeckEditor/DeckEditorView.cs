using System;
using System.Collections.Generic;
using strange.extensions.signal.impl;
using TMPro;
using UnityEngine;

namespace BravoNor.DeckEditor
{
	/// <summary>
	/// The deck editor: the deck and the collection (its panel manager is a DeckAndCollectionView),
	/// the header with the hero, the deck's name and count, the cards' flight between the two, the
	/// sounds of the moves, the HUD's buttons and the confirmation asked when leaving an unfinished
	/// deck (hidden at the start).
	/// </summary>
	public class DeckEditorView : CardScreenView
	{
		public DeckHeaderPanelView DeckHeaderPanelView;
		public DeckHeaderDeckInfoBarView DeckHeaderDeckInfoBarView;
		public DeckNameInputView DeckNameInputView;
		public GameObject HudButtons;
		public GameObject ConfirmationScreen;
		public TextMeshProUGUI ConfirmationScreenCardCountText;
		public List<DeckEditorCardSorter.SortInstruction> NewCardSortOrder = new List<DeckEditorCardSorter.SortInstruction>();

		public bool DoCardFlyingAnim;
		public float CardFlyingTime;
		public float CardFlyingFadeOutTime;
		public LeanTweenType CardFlyingTweenType = LeanTweenType.easeInOutQuad;

		/// <summary>
		/// A card going into the deck plays this event followed by its copies now in the deck
		/// ("_1" to "_4"); one going out plays the remove event.
		/// </summary>
		public string AddToDeckAudioEvent;
		public string RemoveFromDeckAudioEvent;
		public string AddFailedOutOfCardsAudioEvent;
		public string AddFailedTooManyInStackAudioEvent;
		public string AddFailedTooManyInDeckAudioEvent;

		[NonSerialized]
		public Signal<string> OnNewDeckNameEntered = new Signal<string>();

		protected override void Awake()
		{
			base.Awake();
			ConfirmationScreen.SetActive(false);
		}

		public string GetAudioEventForMove(CardLocation targetLocation, int copiesInDeck)
		{
			return targetLocation == CardLocation.Deck ? AddToDeckAudioEvent + "_" + copiesInDeck : RemoveFromDeckAudioEvent;
		}

		public void SetupForHeroSelectedMode(string heroId, Sprite primarySuperpowerSprite)
		{
			DeckHeaderPanelView.HeroSelectedPanel.SetHero(heroId, primarySuperpowerSprite);
		}

		/// <summary>
		/// The name input's end of editing.
		/// </summary>
		public void HandleDeckNameEntered(string deckName)
		{
			OnNewDeckNameEntered.Dispatch(deckName);
		}
	}
}
