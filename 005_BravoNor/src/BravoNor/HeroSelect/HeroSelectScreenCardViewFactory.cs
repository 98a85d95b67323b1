/*
 * Builds the card views for a card list, reusing views cached by card id and loading the rest
 * asynchronously through CardViewFactory. Each CreateCardViews call creates a
 * HeroSelectScreenCardViewFactoryRequest, which counts arrivals from both paths and hands all
 * views to onFinished once the last one is in. Only one request is live at a time: a new call or
 * FlushCache cancels the previous one first. SetCreationConfiguration must run before views are
 * created, because new views get the counter and marker prefabs and are parented to
 * InitialAttachPoint.
 */
using System;
using System.Collections.Generic;
using BravoNor.Game;
using BravoNor.Common;
using UnityEngine;

namespace BravoNor.HeroSelect
{
    public class HeroSelectScreenCardViewFactory
    {
        [Inject]
        public GameObjectInstantiator GameObjectInstantiator { private get; set; }
        [Inject]
        public CardViewFactory CardViewFactory{ private get; set; }

        /// <summary>
        /// This configuration is shared by every asynchronous load this factory starts.
        /// </summary>
        private readonly CardViewConfiguration CardViewConfig = new CardViewConfiguration
        {
            Frame = true,
            InHandSprite = true,
        };

        private GameObject NewMarkerPrefab;
        private GameObject CardCounterPrefab;
        private GameObject InitialAttachPoint;

        /// <summary>
        /// A cache of card views indexed by card id.
        /// </summary>
        private readonly Dictionary<int, CardView> CardViewCache = new Dictionary<int, CardView>();

        /// <summary>
        /// Any card creation request in progress. Only one can be happening at a time.
        /// </summary>
        private HeroSelectScreenCardViewFactoryRequest ActiveRequest = null;

        public HeroSelectScreenCardViewFactory()
        {
        }

        /// <summary>
        /// Prefab references.
        /// </summary>
        /// <param name="newMarkerPrefab">new marker prefab</param>
        /// <param name="cardCounterPrefab">card counter prefab</param>
        /// <param name="initialAttachPoint">game object to use as parent for cards loaded from resource factory (before card view is added to card list UI).</param>
        public void SetCreationConfiguration(GameObject newMarkerPrefab, GameObject cardCounterPrefab, GameObject initialAttachPoint)
        {
            this.InitialAttachPoint = initialAttachPoint;
			this.CardCounterPrefab = cardCounterPrefab;
			this.NewMarkerPrefab = newMarkerPrefab;
		}

		/// <summary>
		/// Create card views for card list UI from card requests.
		/// </summary>
		/// <param name="cards">card requests</param>
		/// <param name="onFinished">callback with card views indexed by card id after all views have been created.</param>
		public void CreateCardViews(List<HeroSelectScreenCardViewConfig> cards, Action<Dictionary<int, CardView>> onFinished)
        {
            CancelActiveRequest();
            // The countdown starts at cards.Count, and cache hits count down at once. Example:
            // five cards with three cached leave two outstanding after the loop, and onFinished
            // runs when both loads finish. If all five are cached, it runs before this method
            // returns.
            ActiveRequest = new HeroSelectScreenCardViewFactoryRequest(cards.Count, onFinished);

            foreach (HeroSelectScreenCardViewConfig cardRequest in cards)
            {
                // It's in cache reload config
                if (this.CardViewCache.ContainsKey(cardRequest.CardId))
                {
                    // A cached view gets only the per-request settings; its counter object and
                    // automation id were set when it was first created.
                    CardView cardView = this.CardViewCache[cardRequest.CardId];
                    this.ConfigureAnyCardView(cardView, cardRequest);
                    ActiveRequest.OnCardViewAvailable(cardRequest.CardId, cardView);
                }
                // It's not in cache start new card load request
                else
                {
                    StartCardLoadRequest(cardRequest);
                }
            }
        }

        private void CancelActiveRequest()
        {
            if (ActiveRequest != null)
            {
                ActiveRequest.Cancel();
                ActiveRequest = null;
            }
        }

        private void StartCardLoadRequest(HeroSelectScreenCardViewConfig cardRequest)
        {
            // The view is parented to InitialAttachPoint until the caller moves it into the card
            // list.
            ResourceLoadRequest resourceLoadRequest = CardViewFactory.CreateCardAsync(cardRequest.CardId, CardViewConfig, this.InitialAttachPoint, (CardView cardView) =>
            {
                HandleCardLoadRequestComplete(cardRequest, cardView);
            });

            // The load is registered so that CancelActiveRequest can stop it if another request
            // starts first.
            ActiveRequest.AddActiveRequest(cardRequest.CardId, resourceLoadRequest);
        }

        private void HandleCardLoadRequestComplete(HeroSelectScreenCardViewConfig cardRequest, CardView cardView)
        {
            // The view is cached before it is configured, so later requests for this card skip
            // both creation and the one-time setup.
            this.CardViewCache[cardRequest.CardId] = cardView;
            // The one-time setup runs first so that the counter object it adds exists when
            // ConfigureAnyCardView sets the count.
            ConfigureNewlyCreatedCardView(cardView, cardRequest);
            ConfigureAnyCardView(cardView, cardRequest);
            ActiveRequest.OnCardViewAvailable(cardRequest.CardId, cardView);
        }

        private void ConfigureNewlyCreatedCardView(CardView cardView, HeroSelectScreenCardViewConfig cardRequest)
        {
            cardView.GetGameObject().SetActive(true);
            cardView.OnCardLoaded(cardRequest.CardData);

            // Need to make sure automation ID is unique for mobile automation
            if (cardView.GetGameObject().GetComponent<AutomationFindable>())
            {
                AutomationFindable findable = cardView.GetGameObject().GetComponent<AutomationFindable>();
                // The suffix is appended only on creation, so each view gets it once. Example: an
                // id of Card on card 42 becomes Card_42.
                findable.AutomationId = findable.AutomationId + "_" + cardRequest.CardId;
            }

            this.AddCardCounterToCard(cardView);
        }

        private void ConfigureAnyCardView(CardView cardView, HeroSelectScreenCardViewConfig cardRequest)
        {
            if (cardRequest.NeedNewMarker)
            {
                ShowNewMaker(cardView);
            }

            // Both a new copy and a count above one are needed here; a single new card gets only
            // the new marker, and only when NeedNewMarker is set.
            if (cardRequest.HasNewCopy && cardRequest.Count > 1)
            {
                cardView.SetIsOverActiveTarget(true);
            }

            SetCardCounter(cardView, cardRequest.Count);
        }

        private void ShowNewMaker(CardView cardView)
        {
            // The marker is created once per view and kept on it, so cached views reuse it.
            if (cardView.NewMarker == null)
            {
                AddNewMarkerToCard(cardView);
            }

            if (cardView.NewMarker != null)
            {
                cardView.NewMarker.SetActive(true);
            }
        }

        private void AddNewMarkerToCard(CardView cardView)
        {
            GameObject markerGo = this.GameObjectInstantiator.InstantiatePrefabWithoutContextAdd(this.NewMarkerPrefab);
            // Passing false for worldPositionStays keeps the prefab's local placement under the
            // card.
            markerGo.transform.SetParent(cardView.GetGameObject().transform, false);
            cardView.NewMarker = markerGo;
        }

        private void AddCardCounterToCard(CardView cardView)
        {
            GameObject counterGo = this.GameObjectInstantiator.InstantiatePrefabWithoutContextAdd(this.CardCounterPrefab, cardView.GetGameObject());
            // Copying the prefab's local position and scale places the counter the same way on
            // every card, whatever the parent's transform.
            counterGo.transform.localPosition = this.CardCounterPrefab.transform.localPosition;
            counterGo.transform.localScale = this.CardCounterPrefab.transform.localScale;
        }

        private void SetCardCounter(CardView cardView, int count)
        {
            // A count of one or less hides every display, and a count of 3 shows x3.
            bool shouldShowCount = count > 1;
            // Inactive children are included so that a display hidden by an earlier count can be
            // shown again.
            CardCountDisplay[] displays = cardView.GetGameObject().GetComponentsInChildren<CardCountDisplay>(true);

            foreach (CardCountDisplay cardCountDisplay in displays)
            {
                cardCountDisplay.gameObject.SetActive(shouldShowCount);

                if (shouldShowCount)
                {
                    string countText = "x" + count;
                    cardCountDisplay.Label.text = countText;
                }
            }
        }

        /// <summary>
        /// Flushes the card cache and immediately cancels any ongoing card creation request.
        /// </summary>
        public void FlushCache()
        {
            CancelActiveRequest();

            foreach (KeyValuePair<int, CardView> viewKeyValuePair in this.CardViewCache)
            {
                // Entries whose object is gone are skipped, since Unity's equality reports
                // destroyed objects as null.
                if (viewKeyValuePair.Value == null || viewKeyValuePair.Value.GetGameObject() == null)
                {
                    continue;
                }

                GameObject.Destroy(viewKeyValuePair.Value.GetGameObject());
            }

            // The cache is cleared after the objects are destroyed, so the next CreateCardViews
            // loads every card afresh.
            this.CardViewCache.Clear();
        }
    }
}
