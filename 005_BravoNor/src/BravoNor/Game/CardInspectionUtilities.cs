/*
 * Builds the list of cards the inspection overlay can page through when one card is inspected, and
 * which of them to open on. GatherInspectionConfigForEntityAndNeighbors finds where the card sits:
 * the local mulligan screen first, then the two superblock hands, then the two regular hands, then
 * the lanes. The matching Fill method appends the inspectable neighbours in display order and
 * records the inspected card's position as it goes. CanInspectEntity is the shared filter for the
 * inspected card and for each hand, mulligan and lane card, while lane environments are appended
 * without it. Items are identified by the card's Guid, not by its entity id.
 */
using System;
using System.Collections.Generic;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.CardInspection;
using BravoNor.Core.Systems;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace BravoNor.Game
{
    public partial class CardInspectionUtilities
    {
        /// <summary>
        /// Set through the strange framework's [Inject] attribute, with private getters so only
        /// this class reads them; every method below uses them without checking them for null.
        /// </summary>
        [Inject] public CardTypeUtils CardTypeUtils { private get; set; }
        [Inject] public GameModel GameModel { private get; set; }
        [Inject] public EntityModel EntityModel { private get; set; }
        [Inject] public NonEntityViewMapper NonEntityViewMapper { private get; set; }
        [Inject] public EntityViewMapper EntityViewMapper { private get; set; }
        [Inject] public PlayableLocationEntityFinder PlayableLocationEntityFinder { private get; set; }
        [Inject] public LocationSorter LocationSorter { private get; set; }

        /// <summary>
        /// Only entities with a Card component qualify. A face-down card qualifies only when it
        /// belongs to the local player, so an opponent's face-down card is rejected, while any
        /// face-up card is allowed.
        /// </summary>
        public bool CanInspectEntity(int entityId)
        {
            var isInspectionTargetCard = CardTypeUtils.IsType<Card>(entityId);

            if(isInspectionTargetCard)
            {
                var isFaceDown = CardTypeUtils.IsType<FaceDown>(entityId);
                if(isFaceDown)
                {
                    var isLocalPlayersCard = GameModel.IsLocalPlayersCard(entityId);
                    return isLocalPlayersCard;
                }

                return true;
            }

            return false;
        }

        public CardInspectionOverlayConfig GatherInspectionConfigForEntityAndNeighbors(int entityId)
        {
            // A fresh config is made on each call, so at most one Fill method appends to it; an
            // entity that can't be inspected gets this config back empty.
            var inspectionConfig = new CardInspectionOverlayConfig();

            if(!CanInspectEntity(entityId))
            {
                return inspectionConfig;
            }

            var cardEntity = EntityModel.GetEntityById(entityId);
            // The Guid is read before the branches because the final check below matches items by
            // Guid.
            var inspectedCardGuid = EntityModel.GetComponentByEntityId<Card>(cardEntity.Id).Guid;

            // The first matching container wins, in this order. A card found in none of them gets
            // no neighbours and is listed alone by the check below.
            if(IsCardInMulliganView(cardEntity))
            {
                FillWithInspectableCardsInMulliganView(inspectionConfig, cardEntity);
            }
            else if(IsCardInHand(cardEntity, NonEntityViewId.AllySuperblockHand))
            {
                var superblockHandView = NonEntityViewMapper.GetViewObject<HandView>(NonEntityViewId.AllySuperblockHand);
                FillWithInspectableCardsInHand(inspectionConfig, superblockHandView, cardEntity);
            }
            else if(IsCardInHand(cardEntity, NonEntityViewId.OpponentSuperblockHand))
            {
                var superblockHandView = NonEntityViewMapper.GetViewObject<HandView>(NonEntityViewId.OpponentSuperblockHand);
                FillWithInspectableCardsInHand(inspectionConfig, superblockHandView, cardEntity);
            }
            else if(IsCardInHand(cardEntity, NonEntityViewId.AllyHand))
            {
                var handView = NonEntityViewMapper.GetViewObject<HandView>(NonEntityViewId.AllyHand);
                FillWithInspectableCardsInHand(inspectionConfig, handView, cardEntity);
            }
            else if(IsCardInHand(cardEntity, NonEntityViewId.OpponentHand))
            {
                var handView = NonEntityViewMapper.GetViewObject<HandView>(NonEntityViewId.OpponentHand);
                FillWithInspectableCardsInHand(inspectionConfig, handView, cardEntity);
            }
            else if(IsCardInLane(cardEntity))
            {
                FillWithInspectableCardsInLanes(inspectionConfig, cardEntity);
            }

            // The match is by Guid, so it also succeeds when another copy of the same card is
            // already listed. When no Fill method listed the card, it is appended as the last
            // item, and InitiallyViewedItemIndex keeps whatever value the config had.
            var containsIndexOfInspected = inspectionConfig.ItemsToBeViewed.FindIndex(item => item.CardId == inspectedCardGuid);
            if(containsIndexOfInspected == -1)
            {
                inspectionConfig.ItemsToBeViewed.Add(new InspectionItem(inspectedCardGuid));
            }

            return inspectionConfig;
        }

        /// <summary>
        /// Searches the hand's card views by entity id; Find returns a view or null, so non-null
        /// means the card is in that hand. Up to four of these searches run per gather, each
        /// fetching the view again.
        /// </summary>
        private bool IsCardInHand(Entity cardEntity, NonEntityViewId nonEntityViewId)
        {
            var handView = NonEntityViewMapper.GetViewObject<HandView>(nonEntityViewId);
            var cardViewsInHand = handView.GetCardsInHand();

            var foundIndex = cardViewsInHand.Find(view => view.GetCardEntityId() == cardEntity.Id);

            return foundIndex != null;
        }

        /// <summary>
        /// Appends in hand order and skips cards that CanInspectEntity rejects, so
        /// InitiallyViewedItemIndex is a position in the filtered list, not in the hand. Example:
        /// hand [A, B, C] with A rejected and B inspected gives items [B, C] and index 0.
        /// </summary>
        private void FillWithInspectableCardsInHand(CardInspectionOverlayConfig config,
                                                    HandView handView,
                                                    Entity inspectedEntity)
        {
            var cardsInHand = handView.GetCardsInHand();

            for (int handIndex = 0; handIndex < cardsInHand.Count; handIndex++)
            {
                var cardInHand = cardsInHand[handIndex];
                var cardInHandEntityId = cardInHand.GetCardEntityId();
                if (!CanInspectEntity(cardInHandEntityId))
                {
                    continue;
                }

                var cardInHandCardComponent = EntityModel.GetComponentByEntityId<Card>(cardInHandEntityId);
                var cardInHandCardGuid = cardInHandCardComponent.Guid;
                config.ItemsToBeViewed.Add(new InspectionItem(cardInHandCardGuid));

                // The index is taken right after the Add, so Count - 1 points at the item just
                // added.
                if (cardInHandEntityId == inspectedEntity.Id)
                {
                    config.InitiallyViewedItemIndex = config.ItemsToBeViewed.Count - 1;
                }
            }
        }

        /// <summary>
        /// Same search as IsCardInHand, over the cards on the local mulligan screen.
        /// </summary>
        private bool IsCardInMulliganView(Entity cardEntity)
        {
            var nonEntityViewObject = NonEntityViewMapper.GetViewObject<MulliganView>(NonEntityViewId.LocalMulliganScreen);
            var cards = nonEntityViewObject.GetCards();

            var foundIndex = cards.Find(view => view.GetCardEntityId() == cardEntity.Id);

            return foundIndex != null;
        }

        /// <summary>
        /// Same filtering and index rule as FillWithInspectableCardsInHand, applied to the cards on
        /// the local mulligan screen.
        /// </summary>
        private void FillWithInspectableCardsInMulliganView(CardInspectionOverlayConfig config,
                                                            Entity inspectedEntity)
        {
            var mulliganView = NonEntityViewMapper.GetViewObject<MulliganView>(NonEntityViewId.LocalMulliganScreen);
            var cards = mulliganView.GetCards();

            for (int cardIndex = 0; cardIndex < cards.Count; cardIndex++)
            {
                var mulliganCard = cards[cardIndex];
                var cardMulliganEntityId = mulliganCard.GetCardEntityId();
                if (!CanInspectEntity(cardMulliganEntityId))
                {
                    continue;
                }

                var cardCardComponent = EntityModel.GetComponentByEntityId<Card>(cardMulliganEntityId);
                var cardGuid = cardCardComponent.Guid;
                config.ItemsToBeViewed.Add(new InspectionItem(cardGuid));

                if (cardMulliganEntityId == inspectedEntity.Id)
                {
                    config.InitiallyViewedItemIndex = config.ItemsToBeViewed.Count - 1;
                }
            }
        }

        /// <summary>
        /// Lane membership comes from the entity's LaneElement component, not from a search of
        /// views as in the hand and mulligan checks.
        /// </summary>
        private bool IsCardInLane(Entity cardEntity)
        {
            return cardEntity.HasComponent<LaneElement>();
        }

        /// <summary>
        /// Appends the inspectable cards of every lane, lane by lane in board order, each lane's
        /// environment after its cards, and opens on the inspected card.
        /// </summary>
        private void FillWithInspectableCardsInLanes(CardInspectionOverlayConfig config, Entity inspectedEntity)
        {
            // SortLanes is called on this same list, and the loop below walks it in the resulting
            // order.
            var lanes = PlayableLocationEntityFinder.FindLanes();
            LocationSorter.SortLanes(lanes);

            // Entities from all lanes are gathered first and turned into items in a second pass.
            var cardEntities = new List<Entity>();
            foreach (var lane in lanes)
            {
                AddEntitiesInLane(lane, cardEntities);
            }

            foreach (var cardEntity in cardEntities)
            {
                // Every gathered entity, environments included, must carry a Card component here
                // for its Guid. Example: lane 1 holds X then environment E, and lane 2 holds Y,
                // which is inspected; the items are [X, E, Y] with index 2.
                config.ItemsToBeViewed.Add(new InspectionItem(EntityModel.GetComponentByEntityId<Card>(cardEntity.Id).Guid));
                if (cardEntity.Id == inspectedEntity.Id)
                {
                    config.InitiallyViewedItemIndex = config.ItemsToBeViewed.Count - 1;
                }
            }
        }

        /// <summary>
        /// Appends the lane's card views that pass CanInspectEntity, in the order GetCardViews
        /// returns them, and then the lane's active environment if it has one.
        /// </summary>
        private void AddEntitiesInLane(Entity lane, List<Entity> cardEntities)
        {
            var laneView = EntityViewMapper.GetViewObject<LaneViewController>(lane.Id);
            var cardViews = laneView.GetCardViews();

            foreach(var cardView in cardViews)
            {
                var cardEntityId = cardView.GetCardEntityId();
                if(!CanInspectEntity(cardEntityId))
                {
                    continue;
                }
                cardEntities.Add(EntityModel.GetEntityById(cardEntityId));
            }

            // The environment skips the CanInspectEntity check that the cards go through.
            var environment = laneView.ActiveEnvironment;
            if(environment != null)
            {
                var environmentEntityId = environment.GetCardEntityId();
                var environmentEntity = EntityModel.GetEntityById(environmentEntityId);
                cardEntities.Add(environmentEntity);
            }
        }
    }
}
