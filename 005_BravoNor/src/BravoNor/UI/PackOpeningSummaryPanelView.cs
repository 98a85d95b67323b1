/*
 * Builds the pack-opening summary panel in SetupView. In order, it adds top padding, one animated
 * header plus card group for each rarity config in list order, spacing, a hero header and hero
 * group, and then the continue button. The other public methods use the panel, the hero group and
 * the group-to-header map created there, so SetupView must run first. Hero icons are added to the
 * hero group's open row and scrolled into view when needed.
 */
using System.Collections.Generic;
using BravoNor.DeckEditor;
using UnityEngine;

namespace BravoNor.UI
{
    public class PackOpeningSummaryPanelView : CardScreenPanelManager
    {
        public RectTransform CollectionHolder;
        public int TopPadding;
        public int SpacingBeforeHeroPanel;
        public GameObject ContinueButtonHolder;
        public HeroesButton ContinueButton;
        public SimplePropertyAnimator ContinueButtonEntranceAnimator;
        public string ContinueButtonEntranceSound;
        public PackOpeningSummaryCardHolderView CardHolderOverridePrefab;
        public PackOpeningSummaryPanelRarityConfig HeroConfig;

        public List<PackOpeningSummaryPanelRarityConfig> RarityConfigs = new List<PackOpeningSummaryPanelRarityConfig>();
        public CardCollectionHeroGroupView HeroGroupPrefab;

        private PackOpeningSummaryCardHolderView InstantiatedCardHolderOverride;
        private CardCollectionPanelView CollectionPanel;

        private CardCollectionHeaderWithIntroView HeroGroupHeader;
        private CardCollectionHeroGroupView HeroGroup;
        /// <summary>
        /// Each rarity card group maps to its header. GetHeaderForGroup throws KeyNotFoundException
        /// for a group that SetupView did not create.
        /// </summary>
        private readonly Dictionary<CardGroupView,CardCollectionHeaderWithIntroView> CardGroupsToHeaders = new Dictionary<CardGroupView, CardCollectionHeaderWithIntroView>();

        public override void SetupView(CollectionCardFrameViewPool viewPool)
        {
            CollectionPanel = AddCardCollectionPanel(CollectionHolder);
            CollectionPanel.AddEmptySpace(TopPadding);
            CollectionPanel.SetSecretWallnut(false);

            if (CardHolderOverridePrefab != null)
            {
                // A single override holder is shared by every rarity card group. If no prefab is
                // set, the groups receive a null override.
                InstantiatedCardHolderOverride = Instantiate(CardHolderOverridePrefab);
                InstantiatedCardHolderOverride.DestroyJunkBeforeStart();
                // The holder is parked under the view pool's unused-card-holder transform, keeping
                // its local transform.
                InstantiatedCardHolderOverride.transform.SetParent(viewPool.GetUnusedCardHolder(), false);   
            }

            foreach (var rarityConfig in RarityConfigs)
            {
                CardCollectionHeaderWithIntroView header = AddAnimatedHeaderToPanel(CollectionPanel, rarityConfig.HeaderLocKey, CardLocation.Owned);
                CardGroupView cardGroup = AddCardGroupToPanel(CollectionPanel, viewPool, CardLocation.Owned);
                cardGroup.CardHolderOverride = InstantiatedCardHolderOverride;

                CardGroupsToHeaders.Add(cardGroup, header);
            }

            CollectionPanel.AddEmptySpace(SpacingBeforeHeroPanel);
            HeroGroupHeader = AddAnimatedHeaderToPanel(CollectionPanel, HeroConfig.HeaderLocKey, CardLocation.Owned);
            HeroGroup = AddHeroGroupToPanel(CollectionPanel);

            // Moving the continue button into the content panel after the hero group places it at
            // the end of the panel's children.
            ContinueButtonHolder.transform.SetParent(CollectionPanel.ContentPanel.transform, false);
            CollectionPanel.AddChild(ContinueButtonHolder);

            // ordering rendering will take in the opposite order of calling 'MakeRenderFirst' later on when adding new headers, 
            // so rendering will be there in the same order as we setup it
            foreach (CardCollectionHeaderWithIntroView header in CardGroupsToHeaders.Values)
            {
                CollectionPanel.MakeRenderFirst(header.gameObject);
            }
            CollectionPanel.MakeRenderFirst(HeroGroupHeader.gameObject);
        }

        public CardCollectionHeaderWithIntroView GetHeaderForGroup(CardGroupView cardGroup)
        {
            return CardGroupsToHeaders[cardGroup];
        }

        public void SetChildActive(GameObject child, bool isActive)
        {
            CollectionPanel.SetChildActive(child, isActive);
        }

        public CardCollectionHeaderWithIntroView GetHeaderForHeroIconGroup()
        {
            return HeroGroupHeader;
        }

        public CardCollectionHeroIconView AddHeroIcon(string heroId)
        {
            // The icon goes into the hero group's open row and gets the given hero id.
            CardCollectionHeroIconView heroIcon = HeroGroup.AddNewHeroIconToOpenRow();
            heroIcon.SetHeroIcon(heroId);
            return heroIcon;
        }

        public void FocusOnHeroIcon(CardCollectionHeroIconView iconView)
        {
            RectTransform heroIconTransform = (RectTransform)iconView.transform;
            float viewHeight = heroIconTransform.rect.height;

            // The bottom buffer is the top buffer plus the expanded one. For example, a 200-high
            // icon with fractions 0.1 and 0.5 gives a top buffer of 20 and a bottom buffer of 120.
            float topBuffer = viewHeight * CardFocusBufferFraction;
            float bottomBuffer = viewHeight * CardFocusExpandedBufferFraction;
            float preferredTopBuffer = topBuffer;
            float preferredBottomBuffer = topBuffer + bottomBuffer;
            // The panel scrolls only when it reports a direction other than None.
            if (CollectionPanel.NeedsToScrollToFocusOnChildElement(heroIconTransform, preferredTopBuffer, preferredBottomBuffer) != ScrollRectUtils.ScrollDir.None)
            {
                CollectionPanel.FocusOnChildElement(heroIconTransform, preferredTopBuffer, preferredBottomBuffer);
            }
        }

        protected CardCollectionHeaderWithIntroView AddAnimatedHeaderToPanel(CardCollectionPanelView panel, string labelLocalizationKey, CardLocation intendedLocation)
        {
            CardCollectionHeaderView header = AddHeaderToPanel(panel, labelLocalizationKey, intendedLocation);
            // The cast gives null if the created header is not a
            // CardCollectionHeaderWithIntroView.
            return header as CardCollectionHeaderWithIntroView;
        }

        protected CardCollectionHeroGroupView AddHeroGroupToPanel(CardCollectionPanelView panel)
        {
            // The hero group is parented under the content panel without keeping its world
            // position, and is registered as a panel child.
            CardCollectionHeroGroupView heroGroup = Instantiate(HeroGroupPrefab);
            heroGroup.transform.SetParent(CollectionPanel.ContentPanel.transform, false);
            
            CollectionPanel.AddChild(heroGroup.gameObject);
            return heroGroup;
        }
    }
}
