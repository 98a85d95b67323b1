using BravoNor.Common;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.Game
{
	/// <summary>
	/// A card's model: its animator and state listener, and the events its animations send.
	/// </summary>
	public class CardAvatarViewComponent : View, CardAvatarView
	{
		public Animator Animator;
		public StateMachineBehaviourListener StateChangeListener;

		private readonly Signal<AnimationEventData> AnimationEventSignal = new Signal<AnimationEventData>();

		public Animator GetAnimator()
		{
			return Animator;
		}

		public void SetTrigger(AnimationParameter trigger)
		{
			Animator.SetTrigger(trigger.Id);
		}

		public Signal<AnimationEventData> GetAnimationEventSignal()
		{
			return AnimationEventSignal;
		}

		public StateMachineBehaviourListener GetStateChangeListener()
		{
			return StateChangeListener;
		}

		/// <summary>
		/// Called by the animator's events, with the event's name.
		/// </summary>
		public void OnAnimationEvent(string eventName)
		{
			AnimationEventSignal.Dispatch(new AnimationEventData { EventName = eventName });
		}
	}
}
