using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using BravoNor.Common;
using BravoNor.UI;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.UI;
using InvalidOperationException = System.InvalidOperationException;

namespace BravoNor.UI
{
    /// <summary>
    ///     <para>A CardGroupView is a collection of cards, that are laid out in a grid-list according to certain properties.</para>
    ///     <para>
    ///         It was built to support building and editing decks, and maintaining a list of owned cards, 
    ///         though it can be used for other things also.
    ///     </para> 
    /// </summary>
    public class CardGroupView : MonoBehaviour, VerticalVisibilityHandler
    {
        #region apply-layout-once
        /// <summary>
        /// The layout routine is very slow because it modifies Canvas-managed state.
        /// When the UI is created from the main menu, it triggers many modifications to these card groups
        /// and subsequent rebuilds of the layout, leading to slow initial load times.
        /// <p/>
        /// As an optimization, we calculate the layout once after it is dirtied, and cache the result.
        /// The rebuild happens in LateUpdate, and when external code requests an update manually.
        /// </summary>
        #endregion
        private bool LayoutDirty = true;

        #region cheat-for-scrolling-sorting
        /// <summary>
        /// We intentionally don't lay the cards out sequentially every update.
        /// One slow part of this is modifying the RectTransform for every card even if it's not moving.
        /// <p/>
        /// To cheat, we use a separate "CardHolder" object to lay out the cards, and they can be
        /// rearranged without changing any of the Canvas-managed properties of the CardViews themselves.
        /// </summary>
        #endregion
        private class CardHolder
        {
            /// <summary>
            /// CardViewId is unique per AddCard call and is the handle every public method takes.
            /// CardId is the caller's id, is used only for sorting and the automation id, and may
            /// repeat.
            /// </summary>
            public int CardViewId;
            public int CardId;
            public GameObject HolderGameObject;
            public CardGroupCardHolderView HolderView;
            public CollectionCardFrameViewConfiguration CardConfiguration;
            public CollectionCardFrameView CardView;
            public RectTransform RectTransform;
            public bool WithinVisibleRegion;
            public bool ForceDisabled;
            public bool Hidden;
        }
        
        public CollectionCardFrameViewPool CardPool;
        public CardCollectionPanelView ParentPanel;

        /// <summary>
        /// Static, so view ids are unique across every CardGroupView. It is never reset, so ids
        /// from cleared or removed cards never come back, and using such an id later finds nothing.
        /// </summary>
        private static int NextCardId = 0;
        /// <summary>
        /// Height is width divided by this, so a card 140 wide is about 98 tall.
        /// </summary>
        private const float CARD_ASPECT_RATIO = 1.428571f;
        
        public int Columns;
        public int ColumnSpacing;
        public int RowSpacing;
        public bool AddGutter;
        
        public LayoutElement LayoutElement;
        /// <summary>
        /// The index in this list decides the grid cell: row is index / Columns and column is index
        /// % Columns. It does not change the sibling order of the holder objects.
        /// </summary>
        private readonly List<CardHolder> CardsInLayoutOrder = new List<CardHolder>();
        private int FirstVisibleRow, LastVisibleRow;
        private RectTransform RectTransform;

        public Signal<CardGroupView, int> OnCardTapped = new Signal<CardGroupView, int>();
        public Signal<CardGroupView, int, CollectionCardButtonUnderlayView.ButtonStyleType> OnCardButtonTapped = new Signal<CardGroupView, int, CollectionCardButtonUnderlayView.ButtonStyleType>();

        /// <summary>
        /// Read only when a holder is created, so it must be set before the AddCard calls it should
        /// affect.
        /// </summary>
        public CardGroupCardHolderView CardHolderOverride = null;

        private void Awake()
        {
            RectTransform = GetComponent<RectTransform>();
        }

        /// <summary>
        /// Creates a card group view. Do not create CardGroupViews with any other method.
        /// Unity components cannot be created with "new".
        /// </summary>
        public static CardGroupView CreateCardGroupView(CardCollectionPanelView parent, CollectionCardFrameViewPool cardPool, int columns, int columnSpacing, int rowSpacing, bool addGutter)
        {
            GameObject gameObject = new GameObject("CardGroup", typeof(RectTransform));
            var view = gameObject.AddComponent<CardGroupView>();
            view.Columns = columns;
            view.ColumnSpacing = columnSpacing;
            view.RowSpacing = rowSpacing;
            view.AddGutter = addGutter;
            view.ParentPanel = parent;
            view.CardPool = cardPool;
            view.LayoutElement = gameObject.AddComponent<LayoutElement>();
            return view;
        }


        /// <summary>
        /// Only records the visible row range. Cards change only when RelinquishInvisibleObjects
        /// and AcquireVisibleObjects run. The bounds are distances down from the group's top. For
        /// example, with rows 98 tall and spacing 10, row 2 spans 216..314 and counts only if it
        /// overlaps the range strictly.
        /// </summary>
        public void OnVisibilityChanged(float visibilityTop, float visibilityBottom)
        {
            var cardSize = CalcCardSize();
            int nRows = GetRowCount();
            // nRows + 1 is past the last row, so if no row is visible, Relinquish releases every
            // row and Acquire finds no cards in that row.
            FirstVisibleRow = nRows + 1; // start off not visible
            LastVisibleRow = nRows + 1;
            bool foundFirst = false;
            for (int iRow = 0; iRow < nRows; iRow++)
            {
                var rowTop = iRow * (cardSize.y + RowSpacing);
                var rowBottom = rowTop + cardSize.y;
                bool rowIsVisible = rowTop < visibilityBottom && rowBottom > visibilityTop;
                if (rowIsVisible)
                {
                    LastVisibleRow = iRow;
                    if (!foundFirst)
                    {
                        FirstVisibleRow = iRow;
                        foundFirst = true;
                    }
                }
                else if (foundFirst)
                {
                    // Visible rows are contiguous, so the first invisible row after a visible one
                    // ends the range.
                    break; // both visibles already found; break before checking other rows
                }
            }
        }

        /// <summary>
        /// Uses the range from the last OnVisibilityChanged, so call that first after adding,
        /// removing or sorting cards.
        /// </summary>
        public void RelinquishInvisibleObjects()
        {
            int rowCount = GetRowCount();
            for (int iRow = 0; iRow < FirstVisibleRow; iRow++)
            {
                SetRowVisibility(iRow, false);
            }
            for (int iRow = LastVisibleRow+1; iRow < rowCount; iRow++)
            {
                SetRowVisibility(iRow, false);
            }
        }

        public void AcquireVisibleObjects()
        {
            for (int iRow = FirstVisibleRow; iRow <= LastVisibleRow; iRow++)
            {
                SetRowVisibility(iRow, true);
            }
        }

        /// <summary>
        /// WithinVisibleRegion follows the row even for force-disabled cards, so re-enabling later
        /// knows whether to activate. A card is active only when it is both in view and not
        /// force-disabled.
        /// </summary>
        private void SetRowVisibility(int row, bool rowIsNowVisible)
        {
            var startIndexInRow = row*Columns;
            for (int col = startIndexInRow; col < (startIndexInRow + Columns) && col < CardsInLayoutOrder.Count; col++)
            {
                var cardHolder = CardsInLayoutOrder[col];
                cardHolder.WithinVisibleRegion = rowIsNowVisible;
                
                var gameObjectActive = cardHolder.CardView.gameObject.activeSelf;
                var shouldBeActive = !cardHolder.ForceDisabled && rowIsNowVisible;
                if (shouldBeActive != gameObjectActive)
                {
                    cardHolder.CardView.gameObject.SetActive(shouldBeActive);
                    if (shouldBeActive) // change animation bit unless we're becoming invisible (invisible visibility isn't supported)
                    {
                        // SetHidden does not animate cards out of view, so the Hidden state is
                        // applied here, at the moment the card becomes active again.
                        SnapCardShownOrHidden(cardHolder);
                    }
                }
            }
        }

        private void SnapCardShownOrHidden(CardHolder card)
        {
            if (card.Hidden)
            {
                card.CardView.AnimSnapHide();
            }
            else
            {
                card.CardView.AnimSnapShow();
            }
        }

        /// <summary>
        /// A pooled view is taken once per card and kept until the card is cleared, whether or not
        /// it is in view. The listeners capture this holder, so ReturnCardToPool must clear them,
        /// or a reused view would still dispatch to this group.
        /// </summary>
        private void SetCardFromPool(CardHolder card)
        {
            var cardView = CardPool.GetCardFrameView();
            cardView.transform.SetParent(card.HolderView.AttachPoint, false);
            cardView.OnCardTapped.AddListener(() => HandleCardTapped(card));
            cardView.OnCardButtonTapped.AddListener(buttonId => HandleCardButtonTapped(card, buttonId));

            cardView.gameObject.SetActive(false); // ensure "OnEnable" is invoked correctly
            card.CardConfiguration.Apply( cardView ); // Set card attributes according to desired configuration (overrides "OnEnable" state)
            card.CardView = cardView;
        }

        private void ReturnCardToPool(CardHolder card)
        {
            card.CardView.ClearListeners();
            CardPool.ReturnCardFrameView( card.CardView );
            card.CardView = null;
        }

        private void HandleCardTapped(CardHolder card)
        {
            OnCardTapped.Dispatch(this, card.CardViewId);
        }

        private void HandleCardButtonTapped(CardHolder card, CollectionCardButtonUnderlayView.ButtonStyleType buttonId)
        {
            OnCardButtonTapped.Dispatch(this, card.CardViewId, buttonId);
        }

        /// <summary>
        /// Appends to the end and returns the new CardViewId. The card starts inactive and out of
        /// the visible region until the next AcquireVisibleObjects, and its position waits for the
        /// next LateUpdate or ForceLayoutUpdate.
        /// </summary>
        public int AddCard(CollectionCardFrameViewConfiguration config, int cardId)
        {
            var cardHolder = new CardHolder()
            {
                CardView = null,
                CardConfiguration = config,
                WithinVisibleRegion = false,
                CardViewId = NextCardId,
                CardId = cardId,
                Hidden = false,
            };
            // Both out values go straight into the holder's own fields.
            cardHolder.HolderGameObject = CreateCardHolderGameObject(out cardHolder.HolderView, out cardHolder.RectTransform);
            cardHolder.HolderGameObject.AddComponent<AutomationFindable>();
            cardHolder.HolderGameObject.GetComponent<AutomationFindable>().AutomationId = $"card_{cardId}";

            CardsInLayoutOrder.Add(cardHolder);
            LayoutDirty = true;
            
            NextCardId++;

            SetCardFromPool(cardHolder);
            return cardHolder.CardViewId;
        }

        /// <summary>
        /// List.Sort is not stable, so cards with equal CardIds may swap. WithinVisibleRegion stays
        /// with each holder rather than its new row, so recompute visibility after sorting.
        /// </summary>
        public void Sort(IComparer<int> sorter)
        {
            CardsInLayoutOrder.Sort(new Comparison<CardHolder>((x,y) => SortSomeCards(sorter, x, y)));
            LayoutDirty = true;
        }

        private int SortSomeCards(IComparer<int> sorter, CardHolder x, CardHolder y)
        {
            return sorter.Compare(x.CardId, y.CardId);
        }

        public int GetCardCount()
        {
            return CardsInLayoutOrder.Count;
        }

        /// <summary>
        /// Returns false for ids this group does not own.
        /// </summary>
        public bool IsCardViewIdVisible(int cardViewId)
        {
            return OwnsCard(cardViewId) && FindCardHolder(cardViewId).WithinVisibleRegion;
        }

        /// <summary>
        /// Throws for an index outside 0..GetCardCount()-1.
        /// </summary>
        public int GetCardViewIdByIndex(int index)
        {
            return CardsInLayoutOrder[index].CardViewId;
        }


        /// <summary>
        /// Returns -1 when the id is not in this group.
        /// </summary>
        public int GetCardIndexByViewId(int cardViewId)
        {
            return CardsInLayoutOrder.FindIndex(arg => arg.CardViewId == cardViewId);
        }

        public void ForceLayoutUpdate()
        {
            UpdateLayoutIfDirty();
        }

        public void LateUpdate()
        {
            UpdateLayoutIfDirty();
        }

        private void UpdateLayoutIfDirty()
        {
            if (LayoutDirty)
            {
                UpdateLayout();
                // Cleared only after UpdateLayout returns, so if it throws, the layout stays dirty
                // and runs again next frame.
                LayoutDirty = false;
            }
        }

        #region private
        
        private void UpdateLayout()
        {
            // Cards first, then this group's height, and only then the parent, so the parent panel
            // sees the new minHeight.
            LayoutCards();
            LayoutSelf();
            ParentPanel.ForceLayout();
        }

        /// <summary>
        /// Only holder positions change; the card views keep their RectTransforms. For example,
        /// with 4 columns, cards 140x98 and spacing 10, index 5 lands at row 1, column 1, which is
        /// (150, -108). y is negative because holders are anchored at the top-left.
        /// </summary>
        private void LayoutCards()
        {
            var cardSize = CalcCardSize();
            for (int i = 0; i < CardsInLayoutOrder.Count; i++)
            {
                var rowi = i / Columns;
                var coli = i % Columns;
                float x = coli * (cardSize.x + ColumnSpacing);
                float y = -rowi * (cardSize.y + RowSpacing);

                var card = CardsInLayoutOrder[i];
                card.RectTransform.anchoredPosition = new Vector2(x, y);
            }
        }

        private void LayoutSelf()
        {
            var cardSize = CalcCardSize();
            var nrows = GetRowCount();
            float rowHeight = cardSize.y;
            // For example, 3 rows of 98 with spacing 10 gives 294 + 20 = 314, and a gutter adds
            // another 98 for 412.
            float cardSpaceHeight = nrows * rowHeight + RowSpacing * (nrows - 1);
            float gutterHeight = AddGutter ? cardSize.y : 0; // one more than normal size added as gutter
            LayoutElement.minHeight = cardSpaceHeight + gutterHeight;
        }


        #region pop card to front
        /// <summary>
        /// Moving a card to the front changes its sibling order, without modifying RectTransform properties.
        /// </summary>
        public void PopCardToFront(int cardViewId)
        {
            if (!OwnsCard(cardViewId))
            {
                return;
            }
            // target card holder is a sibling of all other card holders. Move it back to the end of the hierarchy.
            var target = FindCardHolder(cardViewId);
            // The last sibling draws on top. Layout and Sort never change sibling order, so
            // without this call holders draw in the order they were added.
            target.RectTransform.SetAsLastSibling();
        }

        #endregion


        #region getters and setters

        public GameObject GetCardHolder(int cardViewId)
        {
            return OwnsCard(cardViewId) ? FindCardHolder(cardViewId).HolderGameObject : null;
        }

        public CardGroupCardHolderView GetCardHolderView(int cardViewId)
        {
            return OwnsCard(cardViewId) ? FindCardHolder(cardViewId).HolderView : null;
        }

        /// <summary>
        /// GetViewConfiguration, SetViewConfiguration, SetHidden and SetForceDisabled do not check
        /// ownership. The id must belong to this group, or the null holder throws.
        /// </summary>
        public CollectionCardFrameViewConfiguration GetViewConfiguration(int cardViewId)
        {
            return FindCardHolder(cardViewId).CardConfiguration;
        }

        public void SetViewConfiguration(int cardViewId, CollectionCardFrameViewConfiguration viewConfig)
        {
            var target = FindCardHolder(cardViewId);
            target.CardConfiguration = viewConfig;
            // The new configuration is always stored, and it is applied to the card's view right
            // away whether or not the card is in the visible region.
            if (target.CardView != null)
            {
                viewConfig.Apply(target.CardView);
            }
        }

        /// <summary>
        /// Hidden does not deactivate anything. It picks the show or hide snap state. Out-of-view
        /// cards get it when SetRowVisibility activates them. Setting the same value does nothing.
        /// </summary>
        public void SetHidden(int cardViewId, bool hidden)
        {
            var target = FindCardHolder(cardViewId);
            if (target.Hidden != hidden)
            {
                target.Hidden = hidden;
                if (target.WithinVisibleRegion)
                {
                    if (hidden)
                    {
                        target.CardView.AnimSnapHide();
                    }
                    else
                    {
                        target.CardView.AnimSnapShow();
                    }
                }
            }
        }

        public void SetForceDisabled(int cardViewId, bool forceDisable)
        {
            var target = FindCardHolder(cardViewId);
            if (target.ForceDisabled != forceDisable)
            {
                target.ForceDisabled = forceDisable;
                // Disabling deactivates whether or not the card is in view. Re-enabling activates
                // only in view, and then reapplies the Hidden state.
                if (forceDisable) // disabling card
                {
                    target.CardView.gameObject.SetActive(false);
                }
                else if (target.WithinVisibleRegion) // re-enabling card
                {
                    target.CardView.gameObject.SetActive(true);
                    SnapCardShownOrHidden(target);
                }
            }
        }

        public CollectionCardFrameView GetCardFrameView(int cardViewId)
        {
            return OwnsCard(cardViewId) ? FindCardHolder( cardViewId ).CardView : null;
        }


        #endregion

        #region helpers

        /// <summary>
        /// The returned holder's RectTransform is the new object's own on both paths. With an
        /// override, the instantiated copy's AttachPoint is used as it stands. Without one, the
        /// holder itself is the attach point.
        /// </summary>
        private GameObject CreateCardHolderGameObject(out CardGroupCardHolderView holderView, out RectTransform holderViewRectTransform)
        {
            var bCreatedHolder = CardHolderOverride != null;
            var gameObject = bCreatedHolder ? new GameObject("CardHolder", typeof(RectTransform)) : new GameObject("CardHolder", typeof (RectTransform), typeof (CardGroupCardHolderView));
            var rectView = gameObject.GetComponent<RectTransform>();
            if (bCreatedHolder)
            {
                holderView = Instantiate(CardHolderOverride);
                holderView.transform.SetParent(gameObject.transform);
                holderViewRectTransform = gameObject.GetComponent<RectTransform>();
            }
            else
            {
                holderView = gameObject.GetComponent<CardGroupCardHolderView>();
                holderView.AttachPoint = rectView;
                holderViewRectTransform = holderView.GetComponent<RectTransform>();
            }
            // A top-left pivot and anchors make LayoutCards' anchoredPosition measure from the
            // group's top-left corner.
            rectView.pivot = Vector2.up;
            rectView.anchorMin = Vector2.up;
            rectView.anchorMax = Vector2.up;
            // The size is fixed when the holder is created. LayoutCards moves holders but never
            // resizes them.
            rectView.sizeDelta = CalcCardSize();
            // worldPositionStays false keeps the local anchor, pivot and size values just set.
            rectView.SetParent(RectTransform, false);
            return gameObject;
        }

        private int GetRowCount()
        {
            // Ceiling division, so 9 cards in 4 columns give (8 / 4) + 1 = 3 rows, and 0 cards
            // give 0. Columns must be above zero.
            return CardsInLayoutOrder.Count > 0 ? ((CardsInLayoutOrder.Count-1)/Columns + 1) : 0 ;
        }

        private float GetParentWidth()
        {
            // The parent must be a RectTransform, or the cast throws.
            return ((RectTransform)RectTransform.parent).rect.width;
        }

        private Vector2 CalcCardSize()
        {
            // For example, a parent 590 wide with 4 columns and spacing 10 gives (590 - 30) / 4 =
            // 140 wide and about 98 tall.
            var totalColumnSpacing = ColumnSpacing*(Columns-1);
            float effectiveParentWidth = GetParentWidth() - totalColumnSpacing;
            float cardWidth = effectiveParentWidth/Columns;
            float cardHeight = cardWidth/CARD_ASPECT_RATIO;
            return new Vector2(cardWidth, cardHeight);
        }

        private bool OwnsCard(int cardViewId)
        {
            return CardsInLayoutOrder.FindIndex(arg => arg.CardViewId == cardViewId) >= 0;
        }

        private CardHolder FindCardHolder(int cardViewId)
        {
            return CardsInLayoutOrder.Find(arg => arg.CardViewId == cardViewId);
        }

        #endregion
        #endregion

        public void CollapseAllButtonUnderlays()
        {
            for (int i = 0; i < CardsInLayoutOrder.Count; i++)
            {
                var card = CardsInLayoutOrder[i];
                // Only cards in view collapse; others keep their underlay state.
                if (!card.WithinVisibleRegion)
                {
                    continue;
                }
                card.CardView.SetButtonUnderlayVisibility(false);
            }
        }

        /// <summary>
        /// Used to reset the whole group if contents of the group are changing.
        /// Mostly used by the collection panel when switching contents
        /// </summary>
        public void ClearAllCardViews()
        {
            // important to not modify the CardsInLayoutOrder collection in this loop
            for (int i = 0; i < CardsInLayoutOrder.Count; i++)
            {
                var card = CardsInLayoutOrder[i];
                ClearCardHolder(card);
            }
            CardsInLayoutOrder.Clear();

            // NextCardId is not reset, so ids handed out before the clear now match nothing here.
            LayoutDirty = true;
        }

        public List<int> GetAllCardViewIds()
        {
            List<int> ids = new List<int>(CardsInLayoutOrder.Count);
            for (int i = 0; i < CardsInLayoutOrder.Count; i++)
            {
                var card = CardsInLayoutOrder[i];
                ids.Add(card.CardViewId);
            }
            return ids;
        }

        private void ClearCardHolder(CardHolder cardHolder)
        {
            if (cardHolder.CardView != null)
            {
                // Destroy also removes child objects, so the pooled view must be moved under the
                // pool first, or it would be destroyed with the holder.
                cardHolder.CardView.RectTransform.SetParent(CardPool.GetUnusedCardHolder() , false);
                ReturnCardToPool(cardHolder);
            }
            // Destroy takes effect at the end of the frame. The holder is already unlinked by
            // then, so nothing here reaches it again.
            Destroy(cardHolder.HolderGameObject);
            cardHolder.RectTransform = null;
        }

        /// <summary>
        ///     This removes a card from the CardGroupView.
        ///     Does nothing if the card doesn't belong to the group, or was already removed.
        /// </summary>
        public void RemoveCard(int deckCardViewId)
        {
            CardHolder cardHolder = FindCardHolder(deckCardViewId);
            if (cardHolder == null)
            {
                return;
            }
            
            ClearCardHolder(cardHolder);

            // Later cards move up one cell at the next layout.
            CardsInLayoutOrder.Remove(cardHolder);
            LayoutDirty = true;
        }
    }
}
