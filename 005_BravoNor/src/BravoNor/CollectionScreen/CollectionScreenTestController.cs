/*
 * Scene harness that fills the collection panel with random cards, using no injected services.
 * Awake builds a card view pool, sets up the panel, listens to the faction buttons and shows Plant
 * first. Each faction change clears the panel and refills it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using BravoNor.Common;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.DeckEditor;
using BravoNor.HeroSelect;
using BravoNor.UI;

namespace BravoNor.CollectionScreen
{
    public class CollectionScreenTestController : MonoBehaviour
    {
        public CollectionScreenView CollectionView;
        public GameObject CardPrefab;
        public GameObject UnusedCardViewHolder;

        public List<Sprite> CardFaces;
        
        private CollectionCardFrameViewPool CardPool;

        private CollectionScreenCollectionPanelView CollectionScreenCollectionPanelView;

        /// <summary>
        /// A single unseeded generator, so each run shows different cards.
        /// </summary>
        private readonly System.Random Rando = new System.Random();

        public void Awake()
        {
            // CardPrefab, UnusedCardViewHolder and CollectionView must be assigned in the
            // inspector before Awake runs.
            CardPool = new CollectionCardFrameViewPool(new SimpleUnityGameObjectInstantiator(), CardPrefab.gameObject, UnusedCardViewHolder);

            CollectionScreenCollectionPanelView = (CollectionScreenCollectionPanelView)CollectionView.CardScreenPanelManager;
            CollectionScreenCollectionPanelView.SetupView(CardPool);

            CollectionView.OnFactionSelectButtonTapped.AddListener(HandleFactionSelected);

            HandleFactionSelected(FactionType.Plant);
        }

        /// <summary>
        /// Makes 50 random owned and 50 random unowned configs and keeps only those whose color
        /// maps to the chosen faction, so the number shown varies from run to run. Owned cards
        /// showing a new marker go to the new-cards group; all other cards are grouped by color.
        /// </summary>
        private void FillWithCards(FactionType faction)
        {
            for (int i = 0; i < 50; i++)
            {
                CollectionCardFrameViewConfiguration cardConfig = CreateRandomCardConfig(false);
                if (cardConfig.Faction == faction)
                {
                    int groupIndex = cardConfig.ShowNewMarker
                        ? CollectionScreenCollectionPanelView.GetGroupIndexForNewCards()
                        : CollectionScreenCollectionPanelView.GetGroupIndexForColor(cardConfig.Color,
                            CardLocation.Owned);
                    CollectionScreenCollectionPanelView.AddCardToLocation(0, cardConfig, CardLocation.Owned, groupIndex);
                }
            }

            for (int i = 0; i < 50; i++)
            {
                CollectionCardFrameViewConfiguration cardConfig = CreateRandomCardConfig(true);
                if (cardConfig.Faction == faction)
                {
                    int groupIndex = CollectionScreenCollectionPanelView.GetGroupIndexForColor(cardConfig.Color, CardLocation.Unowned);
                    CollectionScreenCollectionPanelView.AddCardToLocation(0, cardConfig, CardLocation.Unowned, groupIndex);
                }
            }
        }

        private void HandleFactionSelected(FactionType faction)
        {
            CollectionScreenCollectionPanelView.ClearAllCardViews();
            CollectionScreenCollectionPanelView.SetFaction(faction);
            FillWithCards(faction);
        }

        private void HandleCardTapped(int cardId)
        {
        }

        private CollectionCardFrameViewConfiguration CreateRandomCardConfig(bool isUnOwned)
        {
            // Random.Next(a, b) excludes b, so attack and cost are 0 to 9, health 1 to 9, and
            // count 1 to 3. Faction comes from the random color. About 15 in 100 owned cards get a
            // new marker; unowned cards never do. CardFaces must hold at least one sprite, or
            // indexing throws.
            bool isFighter = Rando.NextDouble() < 0.5;
            Array colors = Enum.GetValues(typeof(CardColor));
            CardColor cardColor = (CardColor)colors.GetValue(Rando.Next(colors.Length));
            FactionType factionType = CardColorUtils.GetFactionForColor(cardColor);
            return new CollectionCardFrameViewConfiguration()
            {
                IsFighter = isFighter,
                AttackAmount = Rando.Next(0, 10),
                HealthAmount = Rando.Next(1, 10),
                Color = cardColor,
                CostAmount = Rando.Next(0, 10),
                Faction = factionType,
                ShowAttack = isFighter,
                ShowHealth = isFighter,
                ShowCost = true,
                CardFace = CardFaces[Rando.Next(CardFaces.Count)],
                Disabled = isUnOwned,
                ShowCount = !isUnOwned,
                CountAmount = Rando.Next(1, 4),
                ButtonTypes = new[] {CollectionCardButtonUnderlayView.ButtonStyleType.Add},
                ShowNewMarker = !isUnOwned && Rando.Next(100) < 15
            };
        }
    }
}
