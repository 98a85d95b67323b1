/*
 * Effect animation that tweens a block meter's fill to a target percentage while a text animation
 * runs alongside it.
 */
using UnityEngine;
using strange.extensions.context.api;
using BravoNor.Common;
using Pvz.Game;
using BravoNor.Utilities;
namespace BravoNor.Game
{
    public class FillBlockMeterAnimation : EffectAnimation
    {
        public BlockMeterViewComponent BlockMeter;
        public BlockMeterAnimationProperties AnimProperties;
        public float TargetPercentage;
        public BlockMeterTextAnimation TextAnimation;
        bool IsComplete;

        [Inject]
        public TweenFactory TweenFactory { private get; set; }

        /// <summary>
        /// Counts as done only when the fill tween has finished and the text animation also reports
        /// completion.
        /// </summary>
        public override bool IsCompleted()
        {
            return (IsComplete && TextAnimation.IsCompleted());
        }

        public override bool CanYield()
        {
            return true;
        }

        /// <summary>
        /// The text animation starts first, and then both run at the same time.
        /// </summary>
        protected override void OnStarted()
        {
            TextAnimation.Start();
            FillMeter();
        }

        private void FillMeter()
        {
            BlockMeterFillDirection fillDirection = AnimProperties.FillDirection;
            BlockMeter.SetFillDirection(fillDirection);

            float timeToFill = AnimProperties.TimeToFill;
            // The fill direction is set before the tween starts. The tween moves from the meter's
            // current fill to TargetPercentage over TimeToFill, calling SetFillPercentage with
            // each step.
            LTDescr meterTween = TweenFactory.Value(BlockMeter.gameObject, BlockMeter.SetFillPercentage, BlockMeter.FillPercentage, TargetPercentage, timeToFill);
            meterTween.onComplete = HandleComplete;
        }

        private void HandleComplete()
        {
            // CompleteSignal fires when the tween ends, even if the text animation is still
            // running.
            IsComplete = true;
            CompleteSignal.Dispatch(this);
        }
    }
}
