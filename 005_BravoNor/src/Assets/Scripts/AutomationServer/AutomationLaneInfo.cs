/*
 * Describes one board lane for automation: its id, whether it is playable, which cards sit in the
 * local and opponent slots, and its terrain. The constructor reads the lane id, scans the lane's
 * cards against the ally and enemy slot transforms, then derives the terrain from child objects.
 * Any exception during the scan or the terrain check replaces these values with a fixed fallback.
 */
using System;
using BravoNor;
using BravoNor.Core.Utilities;
using BravoNor.Game;
using UnityEngine;

namespace Assets.Scripts.AutomationServer {
    public class AutomationLaneInfo {
        public int LaneId;

        public bool IsPlayable;
        public bool HasLocalPlayerCard;
        public int LocalPlayerCardId;
        public bool HasOpponentPlayerCard;
        public int OpponentPlayerCardId;
        public string LaneType;

        public AutomationLaneInfo(LaneViewComponent laneView, GameObject gameObject, BaseContext baseContext) {
            // Null when baseContext is null, in which case the team-up filter in
            // IsThereACardInPlayerLane is skipped.
            var cardTypeUtils = baseContext?.injectionBinder.GetInstance<CardTypeUtils>();

            // This call is outside the try, so a failure here escapes the constructor instead of
            // using the fallback. A lane id of -1 marks the lane as not playable.
            LaneId = laneView.GetLaneId();

            try {
                IsPlayable = LaneId != -1;

                // When no card is found, the card ids keep their default of 0. They become -1 only
                // through the exception fallback.
                HasLocalPlayerCard = false;
                HasOpponentPlayerCard = false;

                // If several cards match a side, the last card scanned sets that side's id.
                foreach (CardView cardView in laneView.GetCardsInLane()) {
                    if (IsThereACardInPlayerLane(cardView, laneView, cardTypeUtils)) {
                        HasLocalPlayerCard = true;
                        LocalPlayerCardId = cardView.GetCardEntityId();
                    }
                    if (IsThereACardInOppenentLane(cardView, laneView)) {
                        HasOpponentPlayerCard = true;
                        OpponentPlayerCardId = cardView.GetCardEntityId();
                    }
                }

                SetLaneType(gameObject);

            } catch (Exception) {
                // The fallback keeps the LaneId already read and reports no cards, ids of -1 and
                // Grass terrain.
                IsPlayable = false;

                HasLocalPlayerCard = false;
                LocalPlayerCardId = -1;
                HasOpponentPlayerCard = false;
                OpponentPlayerCardId = -1;
                LaneType = "Grass";
            }
        }

        /// <summary>
        /// A card counts only when its world position equals the back or front ally slot under
        /// Unity's near-exact Vector3 equality. A card still moving toward a slot is therefore not
        /// counted.
        /// </summary>
        private bool IsThereACardInPlayerLane(CardView cardView, LaneViewComponent laneView, CardTypeUtils cardTypeUtils) {
            bool foundCard = false;

            if (cardView.GetGameObject()!=null && cardView.GetGameObject().transform!=null) {
                if (laneView.BackAllyPosition != null && cardView.GetGameObject().transform.position == laneView.BackAllyPosition.position) {
                    foundCard = true;
                } else if (laneView.FrontAllyPosition!=null && cardView.GetGameObject().transform.position == laneView.FrontAllyPosition.position) {
                    foundCard = true;
                }
            }

            if (foundCard) {
				int cardEntityId = cardView.GetCardEntityId();
				// Team-up cards in an ally slot are not reported as the local player's card.
				if(cardTypeUtils != null && cardTypeUtils.IsTeamup(cardEntityId))
				{
					foundCard = false;
				}
			}

            return foundCard;
        }

        /// <summary>
        /// Unlike the ally check, no team-up filter is applied to the enemy slots.
        /// </summary>
        private bool IsThereACardInOppenentLane(CardView cardView, LaneViewComponent laneView) {
            bool foundCard = false;

            if (cardView.GetGameObject()!=null && cardView.GetGameObject().transform!=null) {
                if (laneView.BackEnemyPosition != null && cardView.GetGameObject().transform.position == laneView.BackEnemyPosition.position) {
                    foundCard = true;
                } else if (laneView.FrontEnemyPosition != null && cardView.GetGameObject().transform.position == laneView.FrontEnemyPosition.position) {
                    foundCard = true;
                }
            }

            return foundCard;
        }

        /// <summary>
        /// Child names are compared case-insensitively and only active children count. If both a
        /// water and a highground child are active, the later child in order wins.
        /// </summary>
        private void SetLaneType(GameObject gameObject) {
            LaneType = "Grass";
            if (gameObject.transform != null) {
                for (int i = 0; i < gameObject.transform.childCount; i++) {
                    var child = gameObject.transform.GetChild(i).gameObject;
                    if (child.name.ToLower() == "water" && child.activeInHierarchy) {
                        LaneType = "Water";
                    }
                    else if (child.name.ToLower() == "highground" && child.activeInHierarchy) {
                        LaneType = "HighGround";
                    }
                }
            }
        }
    }
}
