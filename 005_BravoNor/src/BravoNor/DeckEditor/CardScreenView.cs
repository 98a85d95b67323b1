using System;
using System.Collections.Generic;
using BravoNor.UI;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.DeckEditor
{
	/// <summary>
	/// A screen of card groups: its panel manager, the card frame and button underlay it makes
	/// cards with, the order groups are sorted in, and its back button.
	/// </summary>
	public class CardScreenView : View
	{
		public CardScreenPanelManager CardScreenPanelManager;
		public CollectionCardFrameView CardFramePrefab;
		public CollectionCardButtonUnderlayView ButtonUnderlayPrefab;
		public GameObject UnusedCardHolderGameObject;
		public List<DeckEditorCardSorter.SortInstruction> SortOrder = new List<DeckEditorCardSorter.SortInstruction>();
		public string InfoTappedAudioEvent;
		public float IntroRolloutStaggerTime;

		[NonSerialized]
		public Signal OnBackButtonTapped = new Signal();

		/// <summary>
		/// The order the cards of a location are sorted in: SortOrder, whatever the location.
		/// </summary>
		public virtual List<DeckEditorCardSorter.SortInstruction> GetCardSortOrderForLocation(CardLocation location)
		{
			return SortOrder;
		}

		public void HandleBackButtonTapped()
		{
			OnBackButtonTapped.Dispatch();
		}
	}
}
