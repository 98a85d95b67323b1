/*
 * Starts its child animations in list order from a coroutine. It waits the delay between starts
 * but not for each animation to finish. It counts completions down to zero before signalling its
 * own completion.
 */
using System.Collections;
using System.Collections.Generic;
using BravoNor.Engine.Utilities;
using UnityEngine;

namespace BravoNor.Game
{
	/// <summary>
	/// Plays its animations one after another, DelayBetweenAnimations seconds apart, and completes
	/// when all have; the queue waits for the whole group.
	/// </summary>
	public class EffectAnimationGroup : EffectAnimation
	{
		public float DelayBetweenAnimations;

		[Inject]
		public IRoutineRunner RoutineRunner { private get; set; }

		private readonly List<EffectAnimation> Animations = new List<EffectAnimation>();
		private int Remaining;

		public void AddAnimation(EffectAnimation animation)
		{
			Animations.Add(animation);
		}

		public override bool IsCompleted()
		{
			return IsStarted && Remaining == 0;
		}

		public override bool CanYield()
		{
			return IsCompleted();
		}

		protected override void OnStarted()
		{
			Remaining = Animations.Count;
			// An empty group completes at once, without starting the coroutine.
			if (Remaining == 0)
			{
				CompleteSignal.Dispatch(this);
				return;
			}
			RoutineRunner.StartCoroutine(PlayAll());
		}

		private IEnumerator PlayAll()
		{
			for (var i = 0; i < Animations.Count; i++)
			{
				if (i > 0)
				{
					yield return new WaitForSeconds(DelayBetweenAnimations);
				}
				// The completion listener is added before Start, so an animation that completes
				// during Start is still counted.
				Animations[i].CompleteSignal.AddOnce(HandleAnimationComplete);
				Animations[i].Start();
			}
		}

		private void HandleAnimationComplete(EffectAnimation animation)
		{
			Remaining--;
			if (Remaining == 0)
			{
				CompleteSignal.Dispatch(this);
			}
		}
	}
}
