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
		/// <summary>
		/// How a location's group keeps its cards: with AllowZeroCards a card whose count falls to
		/// 0 stays shown; its cards' buttons are ButtonTypes.
		/// </summary>
		[Serializable]
		public class DeckEditorGroupConfig
		{
			public CardLocation Location;
			public bool AllowZeroCards;
			public CollectionCardButtonUnderlayView.ButtonStyleType[] ButtonTypes = { CollectionCardButtonUnderlayView.ButtonStyleType.Info };
		}

		public CardScreenPanelManager CardScreenPanelManager;
		public CollectionCardFrameView CardFramePrefab;
		public CollectionCardButtonUnderlayView ButtonUnderlayPrefab;
		public GameObject UnusedCardHolderGameObject;
		public List<DeckEditorCardSorter.SortInstruction> SortOrder = new List<DeckEditorCardSorter.SortInstruction>();
		public string InfoTappedAudioEvent;
		public float IntroRolloutStaggerTime;
		public List<DeckEditorGroupConfig> GroupConfigs = new List<DeckEditorGroupConfig>();

		[NonSerialized]
		public Signal OnBackButtonTapped = new Signal();

		/// <summary>
		/// The order the cards of a location are sorted in: SortOrder, whatever the location.
		/// </summary>
		public virtual List<DeckEditorCardSorter.SortInstruction> GetCardSortOrderForLocation(CardLocation location)
		{
			return SortOrder;
		}

		/// <summary>
		/// A location with no config of its own drops a card whose count falls to 0.
		/// </summary>
		public DeckEditorGroupConfig GetGroupConfig(CardLocation location)
		{
			return GroupConfigs.Find(config => config.Location == location) ?? new DeckEditorGroupConfig { Location = location };
		}

		public void HandleBackButtonTapped()
		{
			OnBackButtonTapped.Dispatch();
		}
	}
}
