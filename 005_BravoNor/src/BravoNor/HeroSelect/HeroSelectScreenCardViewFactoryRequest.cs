/*
 * Tracks one batch of card views. A countdown set to the batch size drops by one as each view
 * arrives, cached or loaded, and reaching zero passes the collected views to OnFinished. Loads
 * still pending are kept by card id so that Cancel can stop them.
 */
using System;
using System.Collections.Generic;
using BravoNor.Game;

namespace BravoNor.HeroSelect
{
    /// <summary>
    /// Caches some state for a request to create a collection of card views.
    /// </summary>
    public class HeroSelectScreenCardViewFactoryRequest
    {
        private readonly Dictionary<int, CardView> CardViews;
        private readonly Action<Dictionary<int, CardView>> OnFinished;
        private readonly Dictionary<int, ResourceLoadRequest> ActiveRequests;

        private int OutstandingLoadRequests;

        public HeroSelectScreenCardViewFactoryRequest(int count, Action<Dictionary<int, CardView>> onFinished)
        {
            this.OnFinished = onFinished;
            this.CardViews = new Dictionary<int, CardView>(count);
            this.ActiveRequests = new Dictionary<int, ResourceLoadRequest>();
            this.OutstandingLoadRequests = count;
        }

        public void AddActiveRequest(int cardId, ResourceLoadRequest request)
        {
            this.ActiveRequests.Add(cardId, request);
        }

        public void Cancel()
        {
            foreach (ResourceLoadRequest request in this.ActiveRequests.Values)
            {
                request.Cancel();
            }

            this.Clear();
        }

        public void OnCardViewAvailable(int cardId, CardView cardView)
        {
            this.CardViews[cardId] = cardView;

            // The finished load is dropped so that a later Cancel stops only loads that are still
            // running.
            if (this.ActiveRequests.ContainsKey(cardId))
            {
                this.ActiveRequests.Remove(cardId);
            }

            OnRequestComplete();
        }

        public void OnRequestComplete()
        {
            this.OutstandingLoadRequests--;

            // The callback fires only at exactly zero, so it runs once; extra completions take the
            // count below zero without calling it again.
            if (this.OutstandingLoadRequests == 0)
            {
                // The callback receives this instance's dictionary itself, so a later Cancel,
                // which clears it, also empties what the callback was given.
                this.OnFinished.Invoke(this.CardViews);
            }
        }

        private void Clear()
        {
            this.CardViews.Clear();
            this.ActiveRequests.Clear();
        }
    }
}
