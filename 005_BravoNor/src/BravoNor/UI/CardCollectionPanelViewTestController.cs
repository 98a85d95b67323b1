/*
 * Drives CardCollectionPanelView through public methods that add headers, card groups, random
 * cards and hero rows, collapse children and focus on cards. Awake subscribes to user scrolls and
 * creates the card pool that AddGroup and LateUpdate use. Each added card id is recorded with its
 * owning group, so taps and focus requests can find its holder. Tapping a card toggles its button
 * underlay and collapses every other underlay; an expanding tap also brings the card to the front
 * and scrolls to it.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BravoNor.UI
{
    public class CardCollectionPanelViewTestController : MonoBehaviour
    {
        public CardCollectionPanelView TestPanel;
        public GameObject CardPrefab;
        public GameObject HeaderPrefab;
        public GameObject UnusedCardViewHolder;

        public CardCollectionHeroGroupView HeroGroupPrefab;

        public List<CollectionCardFrameViewConfiguration> CardConfigurations = new List<CollectionCardFrameViewConfiguration>();
        public int GroupColumnCount;
        public int GroupColumnSpacing;
        public int GroupRowSpacing;

        /// <summary>
        /// The focus buffers are these fractions of the focused card's height, computed in
        /// FocusOnCard.
        /// </summary>
        public float CardFocusTopBufferFraction = 0.05f;
        public float CardFocusBottomBufferFraction = 0.95f;

        private readonly System.Random Rando = new System.Random();

        private CollectionCardFrameViewPool CardPool;
        private readonly List<CardGroupView> CardGroups = new List<CardGroupView>();
        private readonly List<int> CardIds = new List<int>();
        private readonly Dictionary<int, CardGroupView> CardIdToOwningGroup = new Dictionary<int, CardGroupView>();
        /// <summary>
        /// Holds the children added through this controller, in the order that CollapseChild and
        /// the header labels index; the panel's own gutter is not in this list.
        /// </summary>
        private readonly List<GameObject> AllAddedChildren = new List<GameObject>();
        private CardCollectionHeroGroupView LastAddedHeroGroupView;

        public void LateUpdate()
        {
            // Runs every frame; Unity calls Awake, which creates the pool, before any LateUpdate.
            CardPool.DeactivateReturnedCards();
        }

        public void Awake()
        {
            TestPanel.OnUserScrolledPanel.AddListener(OnUserScrolledPanel);
            CardPool = new CollectionCardFrameViewPool(new SimpleUnityGameObjectInstantiator(), CardPrefab, UnusedCardViewHolder);
        }

        public void AddGroup()
        {
            CardGroupView newGroup = TestPanel.AddCardGroup(CardPool, GroupColumnCount, GroupColumnSpacing, GroupRowSpacing);
            CardGroups.Add(newGroup);

            newGroup.OnCardTapped.AddListener(HandleCardTapped);

            AllAddedChildren.Add(newGroup.gameObject);
        }

        public void AddCard()
        {
            // Cards go into the most recently added group, and a group is created first if none
            // exists.
            if (CardGroups.Count == 0)
            {
                AddGroup();
            }

            CardGroupView lastGroup = CardGroups[CardGroups.Count - 1];
            // Picks a random configuration, so CardConfigurations must not be empty or the indexer
            // throws.
            int newCardId = lastGroup.AddCard(CardConfigurations[Rando.Next(CardConfigurations.Count)], 0);

            CardIdToOwningGroup[newCardId] = lastGroup;
            CardIds.Add(newCardId);
        }

        public void AddHeader()
        {
            GameObject header = (GameObject)Instantiate(HeaderPrefab);
            TestPanel.AddHeader(header);

            CardCollectionHeaderView headerView = header.GetComponent<CardCollectionHeaderView>();
            if (headerView != null)
            {
                // The label shows the index this header is about to get in AllAddedChildren, which
                // is the index CollapseChild expects.
                headerView.SetHeader("Header (child index " + AllAddedChildren.Count + ")");
            }

            AllAddedChildren.Add(header);
        }

        public void Add40CardBlock()
        {
            AddHeader();
            AddGroup();

            for (int i = 0; i < 40; i++)
            {
                AddCard();
            }
        }

        public void AddWorstCaseScenario()
        {
            // 3 headers, 180 cards total.
            AddHeader();
            AddGroup();
            for (int i = 0; i < 40; i++)
            {
                AddCard();
            }

            AddHeader();
            AddGroup();
            for (int i = 0; i < 60; i++)
            {
                AddCard();
            }

            AddHeader();
            AddGroup();
            for (int i = 0; i < 80; i++)
            {
                AddCard();
            }
        }

        public void AddHeroGroup()
        {
            CardCollectionHeroGroupView heroRow = Instantiate(HeroGroupPrefab);
            // Parenting happens here because the panel's AddChild only records the object and does
            // not attach it.
            heroRow.transform.SetParent(TestPanel.ContentPanel.transform, false);
            TestPanel.AddChild(heroRow.gameObject);
            AllAddedChildren.Add(heroRow.gameObject);
            LastAddedHeroGroupView = heroRow;
        }

        public void AddHero()
        {
            if (LastAddedHeroGroupView == null)
            {
                return;
            }

            LastAddedHeroGroupView.AddNewHeroIconToOpenRow();
            // A new icon can change the row's height, so the panel is asked to lay out again.
            TestPanel.ForceLayout();
        }

        public void CollapseChild(int childIndex)
        {
            if (childIndex >= 0 && childIndex < AllAddedChildren.Count)
            {
                // Out-of-range indices are ignored; a collapsed child is only deactivated and
                // stays in every list.
                TestPanel.SetChildActive(AllAddedChildren[childIndex], false);
            }
        }

        /// <summary>
        /// The focus helpers go through the tap handler, so calling one on an expanded card
        /// collapses it instead of scrolling. Each throws when no cards exist, and the middle one
        /// uses Count / 2, which is the third card when there are 5.
        /// </summary>
        public void FocusOnFirstCard()
        {
            HandleCardTapped(CardIds[0]);
        }

        public void FocusOnMiddleCard()
        {
            HandleCardTapped(CardIds[CardIds.Count / 2]);
        }

        public void FocusOnLastCard()
        {
            HandleCardTapped(CardIds[CardIds.Count - 1]);
        }

        private void FocusOnCard(int cardId)
        {
            CardGroupView cardGroup = CardIdToOwningGroup[cardId];
            GameObject cardHolder = cardGroup.GetCardHolder(cardId);
            RectTransform cardRectTransform = (RectTransform) cardHolder.transform;
            // Example: a card 300 high with the default fractions passes 15 as the top buffer and
            // 285 as the bottom buffer.
            TestPanel.FocusOnChildElement(cardRectTransform, cardRectTransform.rect.height * CardFocusTopBufferFraction, cardRectTransform.rect.height * CardFocusBottomBufferFraction);
        }

        private void OnUserScrolledPanel()
        {
            CollapseAllButtonUnderlays();
        }

        private void CollapseAllButtonUnderlays()
        {
            foreach (CardGroupView group in CardGroups)
            {
                group.CollapseAllButtonUnderlays();
            }
        }

        private void HandleCardTapped(int cardId)
        {
            CardGroupView owningGroup = CardIdToOwningGroup[cardId];
            HandleCardTapped(owningGroup, cardId);
        }

        private void HandleCardTapped(CardGroupView owningGroup, int cardId)
        {
            GameObject cardHolder = owningGroup.GetCardHolder(cardId);
            if (cardHolder != null)
            {
                CollectionCardFrameView frameView = owningGroup.GetCardFrameView(cardId);

                // True when the underlay is currently hidden or no frame view is returned, which
                // means this tap expands the card; when the underlay is already shown, the tap
                // just hides it.
                bool cardWasExpanded = frameView == null || frameView.GetButtonUnderlayVisibility() == false;

                // Collapse all buttons because we expand the one that was tapped.
                foreach (CardGroupView group in CardGroups)
                {
                    group.CollapseAllButtonUnderlays();
                }
                
                if (frameView != null)
                {
                    frameView.SetButtonUnderlayVisibility(cardWasExpanded);
                    frameView.AnimLittleBounce();
                }

                if (cardWasExpanded)
                {
                    // Only an expanding tap brings the card forward in its group and scrolls it
                    // into view.
                    owningGroup.PopCardToFront(cardId);

                    FocusOnCard(cardId);
                }
            }
        }
    }
}
