/*
 * Turns a card-move record into a queued animation: the factory builds an event action from the
 * record, with null as its second argument, and the animation that action creates is added to the
 * effect queue.
 */
using BravoNor.Engine.Records;
using strange.extensions.mediation.impl;

namespace BravoNor.Game
{
    public class CardMoveRecordProcessor
    {
        [Inject]
        public EffectAnimationQueue EffectAnimationQueue { private get; set; }

        [Inject]
        public AnimationEventActionFactory EventActionFactory { private get; set; }

        public virtual void ProcessRecord(CardMoveRecord record)
        {
            var eventAction = EventActionFactory.CreateCommand(record, null);

            var animation = eventAction.CreateAnimationForRequiredEvent();
            EffectAnimationQueue.AddAnimation(animation);
        }
    }
}
