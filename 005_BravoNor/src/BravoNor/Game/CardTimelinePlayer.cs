/*
 * Plays one triggered animation on a card and reports its progress. Start fires AnimParam on the
 * card's frame and avatar, forwards the avatar's animation events through EventSignal, and
 * dispatches CompleteSignal when the avatar exits the State animator state. End detaches those
 * listeners. Card, AnimParam and State must be set before Start.
 */
using BravoNor.Common;
using BravoNor.Utilities;
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.Game
{
    public class CardTimelinePlayer
    {
        public readonly Signal CompleteSignal = new Signal();
        public readonly Signal<AnimationEventData> EventSignal = new Signal<AnimationEventData>();

        public CardView Card;
        public AnimationParameter AnimParam;
        public AnimationParameter State;

        public void Start()
        {
            var avatar = Card.GetAvatar();
            var animator = avatar.GetAnimator();
            // An avatar animator with no parameters completes at once and registers no listeners,
            // so End then has nothing to detach.
            if(animator.parameters.Length == 0)
            {
                CompleteSignal.Dispatch();
                return;
            }
            var frame = Card.GetFrame();
            frame.SetTrigger(AnimParam);
            avatar.SetTrigger(AnimParam);
            avatar.GetAnimationEventSignal().AddListener(EventSignal.Dispatch);
            var listeners = avatar.GetStateChangeListener();
            listeners.RegisterExitAction(State.Id, HandleAnimationEnd);
        }

        private void HandleAnimationEnd(object unused, StateMachineBehaviourListener.AnimatorEventArgs args)
        {
            CompleteSignal.Dispatch();
        }

        public void End()
        {
            var avatar = Card.GetAvatar();
            var listeners = avatar.GetStateChangeListener();
            listeners.UnRegisterExitAction(State.Id, HandleAnimationEnd);
            avatar.GetAnimationEventSignal().RemoveListener(EventSignal.Dispatch);
        }
    }
}
