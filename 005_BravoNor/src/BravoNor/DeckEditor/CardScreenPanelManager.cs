using System;
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.UI;
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.DeckEditor
{
	/// <summary>
	/// Lays a card screen out in scrolling panels of headers and card groups, keeps which group of
	/// which location each card view is in, and passes the groups' taps on by card view id.
	/// Subclasses build their panels in SetupView.
	/// </summary>
	public abstract class CardScreenPanelManager : MonoBehaviour
	{
		public CardCollectionPanelView CardCollectionPanelPrefab;
		public CardCollectionHeaderView HeaderPrefab;
		public CardCollectionHeaderView SubHeaderPrefab;
		public int CardGroupColumns = 4;
		public int CardGroupColumnSpacing;
		public int CardGroupRowSpacing;
		public CardCollectionRolloutAnimationController RolloutAnimationController;
		public float CardFocusBufferFraction;
		public float CardFocusExpandedBufferFraction;

		[NonSerialized]
		public Signal<int> OnCardTapped = new Signal<int>();

		/// <summary>
		/// A panel's visible cards changed, with the location it shows.
		/// </summary>
		[NonSerialized]
		public Signal<CardLocation> OnCardPanelVisibilityUpdated = new Signal<CardLocation>();

		[NonSerialized]
		public Signal<int, CollectionCardButtonUnderlayView.ButtonStyleType> OnCardButtonTapped = new Signal<int, CollectionCardButtonUnderlayView.ButtonStyleType>();

		protected readonly Dictionary<int, CardGroupView> CardViewIdToOwningGroup = new Dictionary<int, CardGroupView>();
		protected readonly Dictionary<CardGroupView, CardCollectionPanelView> CardGroupToOwningPanel = new Dictionary<CardGroupView, CardCollectionPanelView>();
		private readonly Dictionary<CardGroupView, CardLocation> GroupLocations = new Dictionary<CardGroupView, CardLocation>();
		private readonly List<CardGroupView> Groups = new List<CardGroupView>();
		private readonly Dictionary<CardLocation, CardCollectionHeaderView> Headers = new Dictionary<CardLocation, CardCollectionHeaderView>();
		private readonly List<CardCollectionPanelView> Panels = new List<CardCollectionPanelView>();

		public abstract void SetupView(CollectionCardFrameViewPool cardViewPool);

		protected virtual void OnSetFaction(FactionType newFaction)
		{
		}

		public void SetFaction(FactionType faction)
		{
			OnSetFaction(faction);
		}

		protected CardCollectionPanelView AddCardCollectionPanel(RectTransform holder)
		{
			CardCollectionPanelView panel = Instantiate(CardCollectionPanelPrefab, holder, false);
			panel.name = CardCollectionPanelPrefab.name;
			Panels.Add(panel);
			return panel;
		}

		/// <summary>
		/// The location's header shows its card count.
		/// </summary>
		protected CardCollectionHeaderView AddHeaderToPanel(CardCollectionPanelView panel, string localizationKey, CardLocation location)
		{
			CardCollectionHeaderView header = AddHeader(HeaderPrefab, panel, localizationKey);
			Headers[location] = header;
			return header;
		}

		protected CardCollectionHeaderView AddSubHeaderToPanel(CardCollectionPanelView panel, string localizationKey)
		{
			return AddHeader(SubHeaderPrefab, panel, localizationKey);
		}

		private CardCollectionHeaderView AddHeader(CardCollectionHeaderView prefab, CardCollectionPanelView panel, string localizationKey)
		{
			CardCollectionHeaderView header = Instantiate(prefab);
			header.name = prefab.name;
			if (!string.IsNullOrEmpty(localizationKey))
			{
				header.SetHeader(localizationKey);
			}
			panel.AddHeader(header.gameObject);
			return header;
		}

		/// <summary>
		/// Groups are numbered per location in the order they are added.
		/// </summary>
		protected CardGroupView AddCardGroupToPanel(CardCollectionPanelView panel, CollectionCardFrameViewPool cardViewPool, CardLocation location)
		{
			CardGroupView group = panel.AddCardGroup(cardViewPool, CardGroupColumns, CardGroupColumnSpacing, CardGroupRowSpacing);
			group.OnCardTapped.AddListener((tappedGroup, cardViewId) => OnCardTapped.Dispatch(cardViewId));
			group.OnCardButtonTapped.AddListener((tappedGroup, cardViewId, buttonType) => OnCardButtonTapped.Dispatch(cardViewId, buttonType));
			CardGroupToOwningPanel[group] = panel;
			GroupLocations[group] = location;
			Groups.Add(group);
			return group;
		}

		public void SetHeaderCardCount(CardLocation location, string count)
		{
			CardCollectionHeaderView header;
			if (Headers.TryGetValue(location, out header))
			{
				header.SetCount(count);
			}
		}

		public List<CardGroupView> GetCardGroupViews(CardLocation location)
		{
			return Groups.FindAll(group => GroupLocations[group] == location);
		}

		public CardLocation GetGroupLocation(CardGroupView group)
		{
			return GroupLocations[group];
		}

		public List<CardGroupView> GetGroupsWithCards()
		{
			return Groups.FindAll(group => group.GetCardCount() > 0);
		}

		/// <summary>
		/// Adds the card to the location's group at the index and returns its card view id.
		/// </summary>
		public int AddCardToLocation(int cardId, CollectionCardFrameViewConfiguration configuration, CardLocation location, int groupIndex)
		{
			CardGroupView group = GetCardGroupViews(location)[groupIndex];
			int cardViewId = group.AddCard(configuration, cardId);
			CardViewIdToOwningGroup[cardViewId] = group;
			return cardViewId;
		}

		public CardGroupView GetCardGroupView(int cardViewId)
		{
			return CardViewIdToOwningGroup[cardViewId];
		}

		/// <summary>
		/// Scrolls the card's panel until the card is in view with room around it: above it the
		/// buffer fraction of its height, below it that and, when assumeExpanded, the expanded
		/// fraction as well.
		/// </summary>
		public void FocusOnCard(int cardViewId, bool assumeExpanded)
		{
			OnFocusOnCard(cardViewId, assumeExpanded);
			CardGroupView group = CardViewIdToOwningGroup[cardViewId];
			RectTransform holder = (RectTransform)group.GetCardHolder(cardViewId).transform;
			float topBuffer = holder.rect.height * CardFocusBufferFraction;
			float bottomBuffer = topBuffer + (assumeExpanded ? holder.rect.height * CardFocusExpandedBufferFraction : 0f);
			CardCollectionPanelView panel = CardGroupToOwningPanel[group];
			if (panel.NeedsToScrollToFocusOnChildElement(holder, topBuffer, bottomBuffer) != ScrollRectUtils.ScrollDir.None)
			{
				panel.FocusOnChildElement(holder, topBuffer, bottomBuffer);
			}
		}

		/// <summary>
		/// Makes room for a card about to be focused on; true when that is under way.
		/// </summary>
		protected virtual bool OnFocusOnCard(int cardViewId, bool assumeExpanded)
		{
			return false;
		}

		public void RemoveCard(int cardViewId)
		{
			CardGroupView group;
			if (CardViewIdToOwningGroup.TryGetValue(cardViewId, out group))
			{
				group.RemoveCard(cardViewId);
				CardViewIdToOwningGroup.Remove(cardViewId);
			}
		}

		public void ClearAllCardViews()
		{
			foreach (CardGroupView group in Groups)
			{
				group.ClearAllCardViews();
			}
			CardViewIdToOwningGroup.Clear();
		}

		public void SortGroupsInLocation(CardLocation location, IComparer<int> sorter)
		{
			foreach (CardGroupView group in GetCardGroupViews(location))
			{
				group.Sort(sorter);
			}
		}

		public void SetInteractionEnabled(bool isEnabled)
		{
			foreach (CardCollectionPanelView panel in Panels)
			{
				panel.SetInteractionEnabled(isEnabled);
			}
		}

		public void CollapseAllButtonUnderlays()
		{
			foreach (CardGroupView group in Groups)
			{
				group.CollapseAllButtonUnderlays();
			}
		}

		/// <summary>
		/// Rolls a new button underlay out below the card, unless it already shows one.
		/// </summary>
		public void ShowButtonUnderlay(int cardViewId, CollectionCardButtonUnderlayView underlayPrefab)
		{
			CollectionCardFrameView cardView = GetCardGroupView(cardViewId).GetCardFrameView(cardViewId);
			if (cardView == null || cardView.GetButtonUnderlayVisibility())
			{
				return;
			}
			cardView.AttachButtonUnderlay(CollectionCardButtonUnderlayView.CreateButtonUnderlayView(underlayPrefab));
			cardView.SetButtonUnderlayVisibility(true);
		}

		/// <summary>
		/// Hides the cards in view, ready for StartIntroRollout to grow them in.
		/// </summary>
		public void PrepareIntroRollout()
		{
			RolloutAnimationController.PrepareRollout(GetGroupsWithCards());
		}

		/// <summary>
		/// Only the groups of these locations roll in.
		/// </summary>
		public void PrepareIntroRollout(List<CardLocation> locations)
		{
			RolloutAnimationController.PrepareRollout(GetGroupsWithCards().FindAll(group => locations.Contains(GroupLocations[group])));
		}

		public void StartIntroRollout(float staggerTime, Action onRolloutFinished)
		{
			SetInteractionEnabled(false);
			RolloutAnimationController.StartRollout(staggerTime, () =>
			{
				SetInteractionEnabled(true);
				onRolloutFinished();
			});
		}
	}
}
