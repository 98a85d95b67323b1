/*
 * Plays an intro in which the cards currently visible in a list of card groups appear one after
 * another. PrepareRollout must come first, because it snaps those cards hidden and counts them.
 * StartRollout then runs a linear value tween from 0 to the count times the stagger, over that
 * same number of seconds, so each update value equals elapsed time. Each update grows the cards
 * whose turn has come, and finishing or cancelling stops the tween and invokes the finish
 * callback.
 */
using System;
using System.Collections.Generic;
using BravoNor.Utilities;
using UnityEngine;

namespace BravoNor.UI
{
    public class CardCollectionRolloutAnimationController : MonoBehaviour
    {
        private float IntroRolloutStaggerTime;

        private List<CardGroupView> CardGroups;
        private Action OnRolloutFinished;

        private int LastCardIndexRolledOut;
        private int TotalCardCount;

        private float TotalTweenTime;
        private LTDescr RollOutTween;

        public void CancelRollout()
        {
            if (RollOutTween != null)
            {
                HandleTweenEnded();
            }
        }

        public void PrepareRollout(List<CardGroupView> cardGroups)
        {
            CardGroups = cardGroups;
            TotalCardCount = HideAndCountAllVisibleCards();
        }

        public void StartRollout(float introRolloutStaggerTime, Action onRolloutFinished)
        {
            IntroRolloutStaggerTime = introRolloutStaggerTime;
            OnRolloutFinished = onRolloutFinished;
            
            LastCardIndexRolledOut = -1;

            // Example: 10 cards with a stagger of 0.05 give a 0.5 second tween.
            TotalTweenTime = TotalCardCount * introRolloutStaggerTime;
            RollOutTween = TweenFactory.GetInstance().Value(gameObject, UpdateRollOut, 0, TotalTweenTime, TotalTweenTime);
            RollOutTween.tweenType = LeanTweenType.linear;
            RollOutTween.setOnComplete(OnTweenComplete);
        }

        private int HideAndCountAllVisibleCards()
        {
            int count = 0;

            foreach (CardGroupView group in CardGroups)
            {
                int cardCount = group.GetCardCount();
                for (int c = 0; c < cardCount; c++)
                {
                    int cardId = group.GetCardViewIdByIndex(c);
                    bool cardIsVisible = group.IsCardViewIdVisible(cardId);
                    if (cardIsVisible)
                    {
                        group.GetCardFrameView(cardId).AnimSnapHide();
                        count++;
                    }
                }
            }

            return count;
        }

        private void UpdateRollOut(float time)
        {
            FireRolloutAnimsUpTo(time);
        }

        private void OnTweenComplete()
        {
            FireRolloutAnimsUpTo(TotalTweenTime);
            // The final value is replayed here, so any cards the last update did not reach still
            // grow.
            HandleTweenEnded();
       }

        private void FireRolloutAnimsUpTo(float time)
        {
            // Index of the last card due at this time: at 0.12 with a stagger of 0.05 it is 2, so
            // cards 0 to 2 have started. A stagger of zero or less releases every card at once.
            int newLastCardIndexRolledOut = (IntroRolloutStaggerTime > 0) ?
                (int)(time / IntroRolloutStaggerTime)
                : (TotalCardCount - 1);

            if (newLastCardIndexRolledOut > LastCardIndexRolledOut)
            {
                int cardCounter = 0;
                foreach (CardGroupView group in CardGroups)
                {
                    int cardCount = group.GetCardCount();
                    for (int c = 0; c < cardCount; c++)
                    {
                        int cardId = group.GetCardViewIdByIndex(c);
                        // Cards are counted with the same visibility test and order as in
                        // HideAndCountAllVisibleCards, so the counter lines up with the prepared
                        // count.
                        bool wasHidden = group.IsCardViewIdVisible(cardId);
                        if (wasHidden)
                        {
                            // Only cards after the previous index, up to and including the new
                            // one, are grown, so each card animates once.
                            if (cardCounter > LastCardIndexRolledOut && cardCounter <= newLastCardIndexRolledOut)
                            {
                                group.GetCardFrameView(cardId).AnimGrowIn();
                            }

                            cardCounter++;
                        }
                    }
                }
            }

            LastCardIndexRolledOut = newLastCardIndexRolledOut;
        }

        /// <summary>
        /// CancelRollout calls this only while a tween is stored, so the callback runs once per
        /// rollout; cancelling leaves cards whose turn has not come hidden.
        /// </summary>
        private void HandleTweenEnded()
        {
            RollOutTween.cancel();
            RollOutTween = null;
            OnRolloutFinished();
        }
    }
}
