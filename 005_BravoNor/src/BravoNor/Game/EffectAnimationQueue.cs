using System.Collections;
using System.Collections.Generic;
using BravoNor.Engine.Utilities;

namespace BravoNor.Game
{
	/// <summary>
	/// Plays the game's animations in the order they are added. An animation starts once every
	/// animation before it has completed or lets the next one start (CanYield). Added animations
	/// start on the next frame, so a group added first can still be filled.
	/// </summary>
	public class EffectAnimationQueue
	{
		[Inject]
		public IRoutineRunner RoutineRunner { private get; set; }

		private readonly List<EffectAnimation> Animations = new List<EffectAnimation>();
		private bool PlayScheduled;

		public void AddAnimation(EffectAnimation animation)
		{
			Animations.Add(animation);
			animation.CompleteSignal.AddOnce(HandleAnimationComplete);
			if (!PlayScheduled)
			{
				PlayScheduled = true;
				RoutineRunner.StartCoroutine(PlayOnNextFrame());
			}
		}

		private IEnumerator PlayOnNextFrame()
		{
			yield return null;
			PlayScheduled = false;
			PlayNext();
		}

		private void HandleAnimationComplete(EffectAnimation animation)
		{
			Animations.Remove(animation);
			PlayNext();
		}

		/// <summary>
		/// Works on a copy: an animation that completes as it starts leaves the list at once.
		/// </summary>
		private void PlayNext()
		{
			foreach (var animation in Animations.ToArray())
			{
				if (!animation.IsStarted)
				{
					animation.Start();
				}
				if (Animations.Contains(animation) && !animation.CanYield())
				{
					return;
				}
			}
		}

		public override string ToString()
		{
			return "EffectAnimationQueue [" + string.Join(", ", Animations) + "]";
		}
	}
}
