/*
 * An effect animation that puts a card's view back to a given state. On start it clears and
 * reapplies the dimmer around ResetState, sets the frame from CardState, destroys the card's
 * visual effects, and reports completion 0.1 seconds later. CardId and CardState must be set
 * before it starts.
 */
using BravoNor.Engine;
using BravoNor.Utilities;
using strange.extensions.mediation.impl;

namespace BravoNor.Game
{
    public class CardResetEffectAnimation : EffectAnimation
    {
        private const float TIME_TO_WAIT_FOR_VISUALS = 0.1f;

        public int CardId;
        public EntityState CardState;

        private bool IsComplete;

        [Inject]
        public EntityViewMapper EntityViewMapper { private get; set; }

        [Inject]
        public TweenFactory TweenFactory { private get; set; }

        public override bool IsCompleted()
        {
            return IsComplete;
        }

        /// <summary>
        /// Lets the queue move on only after completion, using the same flag that IsCompleted
        /// reports.
        /// </summary>
        public override bool CanYield()
        {
            return IsCompleted();
        }

        protected override void OnStarted()
        {
            var cardView = EntityViewMapper.GetViewObject(CardId) as CardView;
            // When the id has no CardView, the reset is skipped but completion is still scheduled,
            // so the animation always finishes.
            if(cardView != null)
            {
                ResetCardFrame(cardView);
                RemoveVisualEffects(cardView);
            }

            TweenFactory.DelayedCall(TIME_TO_WAIT_FOR_VISUALS, Complete);
        }

        private void Complete()
        {
            IsComplete = true;
            CompleteSignal.Dispatch(this);
        }

        private void ResetCardFrame(CardView cardView)
        {
            var dimmer = cardView.GetDimmer();
            dimmer.ClearDimmer();
            cardView.ResetState();

            dimmer.RecalculateColorValues();
            dimmer.ReapplyDimmer();
            cardView.GetFrame().SetDataFromState(CardState);
        }

        private void RemoveVisualEffects(CardView cardView)
        {
            var visualEffectManager = cardView.GetVisualEffectManager();
            visualEffectManager.DestroyAll();
        }
    }
}
