/*
 * Collection screen view: its public tap handlers re-dispatch as signals that the controller
 * listens to. It also holds the inspector-set sort order for the new-cards group, the minimum
 * rarity for faction badges and the two badge views.
 */
using System;
using System.Collections.Generic;
using BravoNor.DeckEditor;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.UI;
using strange.extensions.signal.impl;

namespace BravoNor.CollectionScreen
{
    public class CollectionScreenView : CardScreenView
    {
        /// <summary>
        /// NonSerialized keeps Unity from serializing the signals, so the instances created here
        /// are the ones the controller subscribes to.
        /// </summary>
        [NonSerialized]
        public Signal<FactionType> OnFactionSelectButtonTapped = new Signal<FactionType>();

        [NonSerialized]
        public Signal OnDecksButtonTapped = new Signal();

        public List<DeckHeaderHeroSelectionPanelHeroConfig> HeroConfigs = new List<DeckHeaderHeroSelectionPanelHeroConfig>();

        public List<DeckEditorCardSorter.SortInstruction> NewGroupSortOrder = new List<DeckEditorCardSorter.SortInstruction>();

        /// <summary>
        /// ShowNewMarkerForFactionButton shows a faction badge only if the highest new-card rarity
        /// is at least this value.
        /// </summary>
        public RarityValue MinimumRarityToShowButtonBadge;

        public NewBadgeView PlantFactionNewBadge;

        public NewBadgeView ZombieFactionNewBadge;

        public void HandlePlantFactionTapped()
        {
            OnFactionSelectButtonTapped.Dispatch(FactionType.Plant);
        }

        public void HandleZombieFactionTapped()
        {
            OnFactionSelectButtonTapped.Dispatch(FactionType.Zombie);
        }

        public void HandleDecksButtonTapped()
        {
            OnDecksButtonTapped.Dispatch();
        }

        /// <summary>
        /// Any faction other than Plant maps to the Zombie badge. A hidden badge ignores the count
        /// and rarity.
        /// </summary>
        public void SetFactionNewBadge(FactionType faction, int cardCount, RarityValue highestRarity, bool isVisible)
        {
            NewBadgeView badgeView = faction == FactionType.Plant ? PlantFactionNewBadge : ZombieFactionNewBadge;

            if (!isVisible)
            {
                badgeView.Hide();
            }
            else
            {
                badgeView.Show(cardCount, highestRarity);
            }
        }
    }
}
