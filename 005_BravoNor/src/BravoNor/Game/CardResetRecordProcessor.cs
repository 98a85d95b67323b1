/*
 * Turns a card-reset record into a CardResetEffectAnimation made by the factory, copies the
 * record's card id and state into it before it starts, and adds it to the effect animation queue.
 */
using BravoNor.Engine.Records;
using strange.extensions.mediation.impl;

namespace BravoNor.Game
{
    public class CardResetRecordProcessor
    {
        [Inject]
        public EffectAnimationFactory EffectAnimationFactory { private get; set; }

        [Inject]
        public EffectAnimationQueue EffectAnimationQueue { private get; set; }

        public virtual void ProcessCardResetRecord(CardResetRecord record)
        {
            var effectAnimation = EffectAnimationFactory.CreateEffectAnimation<CardResetEffectAnimation>();
            effectAnimation.CardId = record.CardId;
            effectAnimation.CardState = record.CardState;

            EffectAnimationQueue.AddAnimation(effectAnimation);
        }
    }
}
