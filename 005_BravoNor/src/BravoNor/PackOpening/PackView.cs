/*
 * Wraps an animated pack. PlayOpen fires the animator's open trigger, TriggerBreakApart dispatches
 * BreakApartSignal, and AnimFinishedSignal fires whenever the animator leaves a state tagged
 * Complete. Awake caches the Animator and listener, which Start then uses to register the exit
 * action.
 */
using BravoNor.Common;
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.PackOpening
{
	[RequireComponent (typeof(Animator))]
	[RequireComponent (typeof(StateMachineBehaviourListener))]
	public class PackView : strange.extensions.mediation.impl.View
	{
		public Signal BreakApartSignal = new Signal();
		public Signal AnimFinishedSignal = new Signal();

		public SpriteRenderer PackSprite;

		private StateMachineBehaviourListener AnimationListener;
		private Animator Animator;
		
		protected override void Awake()
		{
			base.Awake();
			
			Animator = GetComponent<Animator>();
			AnimationListener = GetComponent<StateMachineBehaviourListener>();
		}

		protected override void Start()
		{
			// Registered in Start, after Awake has cached the listener this call needs.
			AnimationListener.RegisterExitAction(AnimatorTags.Complete.Id, HandleAnimationFinished);
			
			base.Start();
		}

		public void SetPackSprite(Sprite sprite)
		{
			PackSprite.sprite = sprite;
		}
		
		public void PlayOpen()
		{
			Animator.SetTrigger(AnimatorParameters.OpenTrigger.Id);
		}

		public void TriggerBreakApart()
		{
			BreakApartSignal.Dispatch();
		}

		private void HandleAnimationFinished(object sender, StateMachineBehaviourListener.AnimatorEventArgs args)
		{
			AnimFinishedSignal.Dispatch();
		}
	}
}
