/*
 * Builds and drives the collection screen's scrolling card panel. SetupView appends, in a fixed
 * order, top padding, a heroes header with a hero selection panel, a cards header with the
 * sell-excess widget, a new-cards group, and then five colour sections, either as owned/unowned
 * pairs or as two separate blocks of five. Colour subheaders are created blank and only get their
 * text and icon when OnSetFaction runs. The other public methods forward to parts that SetupView
 * stores in fields, so SetupView must run before any of them.
 */
using System.Collections.Generic;
using BravoNor.Common;
using BravoNor.Crafting;
using BravoNor.DeckEditor;
using BravoNor.Engine;
using BravoNor.HeroSelect;
using BravoNor.Engine.Components;
using BravoNor.UI;
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.CollectionScreen
{
    /// <inheritdoc />
    public class CollectionScreenCollectionPanelView : CardScreenPanelManager
    {
        public RectTransform CollectionHolder;
        public DeckHeaderHeroSelectionPanelView HeroSelectionPanelPrefab;
        /// <summary>
        /// An existing scene object rather than a prefab; AddSellAllCardsPanel moves it into the
        /// panel's content instead of copying it.
        /// </summary>
        public CollectionScreenSellAllExcessCardsWidgetView SellAllExcessCardsWidgetHolder;
        
        // Attributes that affect the spacing and header names of the card collection panel
        public string HeroesHeaderLocalizationKey;
        public string CardsYouOwnLocalizationKey;
        public string CardsLocalizationKey;
        public string CardsToFindLocalizationKey;
        public string NewCardsLocalizationKey;
        public int TopPadding;
        public int BetweenCollectionsPadding;
        public int AfterEachGroupPadding;
        /// <summary>
        /// Picks which builder SetupView runs: true gives five sections each holding an owned and
        /// an unowned group, false gives five owned sections followed by five unowned sections.
        /// </summary>
        public bool GroupOwnedAndUnownedTogether;

        /// <summary>
        /// Supplies the per-colour subheader icon when ConfigureHeroSelectionPanelForFaction fills
        /// in the headers for a faction.
        /// </summary>
        public ColorSpriteParameter SubheaderIcons;
        public Sprite NewGroupSubheaderIcon;

        /// <summary>
        /// Activated only when the faction is Plants and deactivated for every other faction.
        /// </summary>
        public List<GameObject> PlantModeGameObjectsToEnable = new List<GameObject>();
        /// <summary>
        /// Activated for any faction other than Plants, so these are always in the opposite state
        /// to the plant list.
        /// </summary>
        public List<GameObject> ZombieModegameObjectsToEnable = new List<GameObject>();

        /// <summary>
        /// Assigned once in SetupView; hero id lookups, icon state changes and faction
        /// configuration all read it.
        /// </summary>
        private DeckHeaderHeroSelectionPanelView DeckHeaderHeroSelectionPanelView;
        private CardCollectionPanelView CollectionPanel;
        /// <summary>
        /// Kept so SetHasNewCards can toggle this one subheader and SetupView can move it in render
        /// order.
        /// </summary>
        private CardCollectionHeaderView NewGroupHeader;
        /// <summary>
        /// Kept so SortNewGroup can sort just this group.
        /// </summary>
        private CardGroupView NewGroup;

        /// <summary>
        /// Listeners receive the hero id string from the hero panel's own signal, forwarded
        /// unchanged by the listener added in SetupView.
        /// </summary>
        public Signal<string> OnHeroIconTapped = new Signal<string>();

        /// <summary>
        /// Indexed by colour sorting order, so position 0 holds the header for the colour whose
        /// sorting order is 0. In combined mode only this list is filled.
        /// </summary>
        private readonly List<CardCollectionHeaderView> OwnedCardGroupHeaders = new List<CardCollectionHeaderView>();
        /// <summary>
        /// Stays empty in combined mode; the bounds checks in ConfigureHeroSelectionPanelForFaction
        /// then skip it.
        /// </summary>
        private readonly List<CardCollectionHeaderView> UnownedCardGroupHeaders = new List<CardCollectionHeaderView>();
        private readonly ExcessCardsDataProvider ExcessCardsDataProvider = new ExcessCardsDataProviderImpl();

        /// <see cref="CardScreenPanelManagerBase{T}.SetupView(CollectionCardFrameViewPool)"/>
        public override void SetupView(CollectionCardFrameViewPool cardViewPool)
        {
            // Every later add appends to this panel, so the call order below is the on-screen
            // order from top to bottom.
            CollectionPanel = AddCardCollectionPanel(CollectionHolder);

            // Add padding near the top of the entire container, above the hero panel
            CollectionPanel.AddEmptySpace(TopPadding);

            // Create the hero selection panel
            // Note that we should have AddCardCollectionPanel set the starting faction the first time, and any time we transition
            // between modes, we should call SetFaction. These two calls should configure the hero panel before we ever need it
            AddHeaderToPanel(CollectionPanel, HeroesHeaderLocalizationKey, CardLocation.Superpower);

            DeckHeaderHeroSelectionPanelView = AddHeroSelectionPanelToPanel(CollectionPanel);
            // The signal's Dispatch method is the listener itself, so a tap is passed through with
            // no handler in this class.
            DeckHeaderHeroSelectionPanelView.OnHeroIconTapped.AddListener(OnHeroIconTapped.Dispatch);

            // Add groups of both owned and unowned cards
            AddHeaderToPanel(CollectionPanel, CardsLocalizationKey, CardLocation.Owned);
            // Added right after the cards header, so the widget sits above the new-cards
            // subheader.
            AddSellAllCardsPanel();

            // Create a special header and card group for new cards
            NewGroupHeader = AddSubHeaderToPanel(CollectionPanel, NewCardsLocalizationKey);
            NewGroupHeader.SetIcon(NewGroupSubheaderIcon);
            // This is the first AddCardGroupToPanel call, which GetGroupIndexForNewCards relies on
            // when it returns 0.
            NewGroup = AddCardGroupToPanel(CollectionPanel, cardViewPool, CardLocation.Owned);
            CollectionPanel.AddEmptySpace(AfterEachGroupPadding);

            if (GroupOwnedAndUnownedTogether)
            {
                BuildCombinedOwnedAndUnownedGroups(cardViewPool);
            }
            else
            {
                BuildSeparateOwnedAndUnownedGroups(cardViewPool);
            }

            // Lastly, we need to order the render order of the card collection
            CollectionPanel.ReverseRenderOrder();

            // The subheaders must be rendered above the card groups
            CollectionPanel.MakeRenderFirst(NewGroupHeader.gameObject);

            // Both header lists are moved in render order; in combined mode the second loop has
            // nothing to move.
            foreach (CardCollectionHeaderView card in OwnedCardGroupHeaders)
            {
                CollectionPanel.MakeRenderFirst(card.gameObject);
            }

            foreach (CardCollectionHeaderView card in UnownedCardGroupHeaders)
            {
                CollectionPanel.MakeRenderFirst(card.gameObject);
            }
        }

        /// <summary>
        /// Creates an owned and an unowned card group for each of five colors, sharing one subheader per color.
        /// </summary>
        private void BuildCombinedOwnedAndUnownedGroups(CollectionCardFrameViewPool cardViewPool)
        {
            // Subheaders start with empty text and are filled by list position when a faction is
            // set. The five entries take positions 0 to 4, and each is followed by an owned group
            // and then an unowned group.
            OwnedCardGroupHeaders.Add(AddSubHeaderToPanel(CollectionPanel, string.Empty));
            AddCardGroupToPanel(CollectionPanel, cardViewPool, CardLocation.Owned);
            CollectionPanel.AddEmptySpace(AfterEachGroupPadding);
            AddCardGroupToPanel(CollectionPanel, cardViewPool, CardLocation.Unowned);
            CollectionPanel.AddEmptySpace(AfterEachGroupPadding);

            OwnedCardGroupHeaders.Add(AddSubHeaderToPanel(CollectionPanel, string.Empty));
            AddCardGroupToPanel(CollectionPanel, cardViewPool, CardLocation.Owned);
            CollectionPanel.AddEmptySpace(AfterEachGroupPadding);
            AddCardGroupToPanel(CollectionPanel, cardViewPool, CardLocation.Unowned);
            CollectionPanel.AddEmptySpace(AfterEachGroupPadding);

            OwnedCardGroupHeaders.Add(AddSubHeaderToPanel(CollectionPanel, string.Empty));
            AddCardGroupToPanel(CollectionPanel, cardViewPool, CardLocation.Owned);
            CollectionPanel.AddEmptySpace(AfterEachGroupPadding);
            AddCardGroupToPanel(CollectionPanel, cardViewPool, CardLocation.Unowned);
            CollectionPanel.AddEmptySpace(AfterEachGroupPadding);

            OwnedCardGroupHeaders.Add(AddSubHeaderToPanel(CollectionPanel, string.Empty));
            AddCardGroupToPanel(CollectionPanel, cardViewPool, CardLocation.Owned);
            CollectionPanel.AddEmptySpace(AfterEachGroupPadding);
            AddCardGroupToPanel(CollectionPanel, cardViewPool, CardLocation.Unowned);
            CollectionPanel.AddEmptySpace(AfterEachGroupPadding);

            OwnedCardGroupHeaders.Add(AddSubHeaderToPanel(CollectionPanel, string.Empty));
            AddCardGroupToPanel(CollectionPanel, cardViewPool, CardLocation.Owned);
            CollectionPanel.AddEmptySpace(AfterEachGroupPadding);
            AddCardGroupToPanel(CollectionPanel, cardViewPool, CardLocation.Unowned);
            CollectionPanel.AddEmptySpace(AfterEachGroupPadding);
        }

        /// <summary>
        /// Creates card collection sections for owned cards and unowned cards separately.
        /// </summary>
        private void BuildSeparateOwnedAndUnownedGroups(CollectionCardFrameViewPool cardViewPool)
        {
            // Five owned sections; their headers take positions 0 to 4 in OwnedCardGroupHeaders,
            // matching colour sorting order.
            OwnedCardGroupHeaders.Add(AddSubHeaderToPanel(CollectionPanel, string.Empty));
            AddCardGroupToPanel(CollectionPanel, cardViewPool, CardLocation.Owned);
            CollectionPanel.AddEmptySpace(AfterEachGroupPadding);

            OwnedCardGroupHeaders.Add(AddSubHeaderToPanel(CollectionPanel, string.Empty));
            AddCardGroupToPanel(CollectionPanel, cardViewPool, CardLocation.Owned);
            CollectionPanel.AddEmptySpace(AfterEachGroupPadding);

            OwnedCardGroupHeaders.Add(AddSubHeaderToPanel(CollectionPanel, string.Empty));
            AddCardGroupToPanel(CollectionPanel, cardViewPool, CardLocation.Owned);
            CollectionPanel.AddEmptySpace(AfterEachGroupPadding);

            OwnedCardGroupHeaders.Add(AddSubHeaderToPanel(CollectionPanel, string.Empty));
            AddCardGroupToPanel(CollectionPanel, cardViewPool, CardLocation.Owned);
            CollectionPanel.AddEmptySpace(AfterEachGroupPadding);

            OwnedCardGroupHeaders.Add(AddSubHeaderToPanel(CollectionPanel, string.Empty));
            AddCardGroupToPanel(CollectionPanel, cardViewPool, CardLocation.Owned);
            CollectionPanel.AddEmptySpace(AfterEachGroupPadding);

            // After owned groups, add space between the two collections
            CollectionPanel.AddEmptySpace(BetweenCollectionsPadding);

            // Unowned groups
            AddHeaderToPanel(CollectionPanel, CardsToFindLocalizationKey, CardLocation.Unowned);

            // Unowned subheaders fill positions 0 to 4 of their own list, in the same colour order
            // as the owned block.
            UnownedCardGroupHeaders.Add(AddSubHeaderToPanel(CollectionPanel, string.Empty));
            AddCardGroupToPanel(CollectionPanel, cardViewPool, CardLocation.Unowned);
            CollectionPanel.AddEmptySpace(AfterEachGroupPadding);

            UnownedCardGroupHeaders.Add(AddSubHeaderToPanel(CollectionPanel, string.Empty));
            AddCardGroupToPanel(CollectionPanel, cardViewPool, CardLocation.Unowned);
            CollectionPanel.AddEmptySpace(AfterEachGroupPadding);

            UnownedCardGroupHeaders.Add(AddSubHeaderToPanel(CollectionPanel, string.Empty));
            AddCardGroupToPanel(CollectionPanel, cardViewPool, CardLocation.Unowned);
            CollectionPanel.AddEmptySpace(AfterEachGroupPadding);

            UnownedCardGroupHeaders.Add(AddSubHeaderToPanel(CollectionPanel, string.Empty));
            AddCardGroupToPanel(CollectionPanel, cardViewPool, CardLocation.Unowned);
            CollectionPanel.AddEmptySpace(AfterEachGroupPadding);

            UnownedCardGroupHeaders.Add(AddSubHeaderToPanel(CollectionPanel, string.Empty));
            AddCardGroupToPanel(CollectionPanel, cardViewPool, CardLocation.Unowned);
        }

        /// <see cref="CardScreenPanelManagerBase{T}.GetGroupIndexForNewCards"/>
        public int GetGroupIndexForNewCards()
        {
            // There is one group for all new cards, and it is the first group in the list
            return 0;
        }

        /// <see cref="CardScreenPanelManagerBase{T}.GetGroupIndexForColor"/>
        public int GetGroupIndexForColor(CardColor color, CardLocation cardLocation)
        {
            // The group for each color is described by GetSortingOrder. The group for owned cards is
            // one more than that.
            int groupIndex = CardColorUtils.GetSortingOrder(color);
            // Example: a colour whose sorting order is 2 maps to index 2 for unowned cards and
            // index 3 for owned cards.
            if (cardLocation == CardLocation.Owned)
            {
                groupIndex++;
            }

            return groupIndex;
        }

        public List<string> GetHeroIdsInDisplayOrder(FactionType faction)
        {
            List<string> heroIds = new List<string>();
            // Keeps the order of HeroConfigs and returns an empty list when no config has the
            // given faction.
            foreach (DeckHeaderHeroSelectionPanelHeroConfig heroConfig in DeckHeaderHeroSelectionPanelView.HeroConfigs)
            {
                if (heroConfig.FactionType == faction)
                {
                    heroIds.Add(heroConfig.HeroId);
                }
            }

            return heroIds;
        }

        public void SetHeroIconState(string heroId, DeckHeaderHeroSelectionPanelView.HeroIconState state, bool immediate)
        {
            // Pure forward; immediate is passed through so the hero panel decides whether the
            // change is animated.
            DeckHeaderHeroSelectionPanelView.SetIconState(heroId, state, immediate);
        }

        public void SetHasNewCards(bool hasNewCards)
        {
            // Only the subheader is toggled here; NewGroup itself is not shown or hidden by this
            // call.
            CollectionPanel.SetChildActive(NewGroupHeader.gameObject, hasNewCards);
        }

        public void HideSellAllCardsWidgetView()
        {
            // Does nothing when the widget field is unassigned.
            if (SellAllExcessCardsWidgetHolder != null)
            {
                CollectionPanel.SetChildActive(SellAllExcessCardsWidgetHolder.gameObject, false);
            }
        }

        protected override void OnSetFaction(FactionType newFaction)
        {
            ConfigureHeroSelectionPanelForFaction(newFaction);

            // In a Unity ScrollRect a vertical normalized position of 1 is the top, so each
            // faction change shows the list from its start.
            CollectionPanel.ScrollRect.verticalNormalizedPosition = 1f;

            // Any faction other than Plants counts as zombie mode for the two object lists below.
            bool isPlantFaction = newFaction == FactionType.Plants;
            for (int i = 0; i < PlantModeGameObjectsToEnable.Count; i++)
            {
                PlantModeGameObjectsToEnable[i].SetActive(isPlantFaction);
            }
            for (int i = 0; i < ZombieModegameObjectsToEnable.Count; i++)
            {
                ZombieModegameObjectsToEnable[i].SetActive(!isPlantFaction);
            }
        }

        private void ConfigureHeroSelectionPanelForFaction(FactionType faction)
        {
            // The hero panel is reconfigured before the subheaders, so its icons match the new
            // faction even if no colour belongs to it.
            DeckHeaderHeroSelectionPanelView.ConfigureViewForFaction(faction);

            foreach (CardColor color in CardColorUtils.GetAllColors())
            {
                // Colours of other factions are skipped, so a header keeps its previous text and
                // icon unless a colour of the new faction maps to its position.
                if (CardColorUtils.GetFactionForColor(color) == faction)
                {
                    int groupIndex = CardColorUtils.GetSortingOrder(color);

                    // Sorting orders outside the list's range are ignored rather than throwing.
                    if (groupIndex >= 0 && groupIndex < OwnedCardGroupHeaders.Count)
                    {
                        OwnedCardGroupHeaders[groupIndex].SetHeader(CardColorUtils.GetLocString(color));
                        OwnedCardGroupHeaders[groupIndex].SetIcon(SubheaderIcons.GetForCardColor(color));
                    }

                    if (groupIndex >= 0 && groupIndex < UnownedCardGroupHeaders.Count)
                    {
                        UnownedCardGroupHeaders[groupIndex].SetHeader(CardColorUtils.GetLocString(color));
                        UnownedCardGroupHeaders[groupIndex].SetIcon(SubheaderIcons.GetForCardColor(color));
                    }
                }
            }
        }

        private DeckHeaderHeroSelectionPanelView AddHeroSelectionPanelToPanel(CardCollectionPanelView panel)
        {
            // Makes a new copy of the prefab on each call.
            DeckHeaderHeroSelectionPanelView heroSelectionPanel = Object.Instantiate(HeroSelectionPanelPrefab);
            panel.AddHeader(heroSelectionPanel.gameObject);

            return heroSelectionPanel;
        }

        public void SortNewGroup(DeckEditorCardSorter sorter)
        {
            // Sorts only the new-cards group; the colour groups are not affected.
            NewGroup.Sort(sorter);
        }

        private void AddSellAllCardsPanel()
        {
            // Passing false keeps the widget's local position, rotation and scale, so it lines up
            // in the content's own coordinates instead of keeping its old world position.
            SellAllExcessCardsWidgetHolder.transform.SetParent(CollectionPanel.ContentPanel.transform, false);
            CollectionPanel.AddChild(SellAllExcessCardsWidgetHolder.gameObject);
        }
    }
}
