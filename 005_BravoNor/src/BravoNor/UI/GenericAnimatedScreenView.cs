using System.Collections;
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.UI
{
	/// <summary>
	/// Slides a screen in and out with its animator's triggers; SlideOutAnimFinishedSignal fires
	/// once the slide-out has played to its end.
	/// </summary>
	public class GenericAnimatedScreenView : MonoBehaviour
	{
		public Animator Animator;
		public string SlideInTrigger;
		public string SlideOutTrigger;

		public Signal SlideOutAnimFinishedSignal = new Signal();

		public void PlaySlideIn()
		{
			Animator.SetTrigger(SlideInTrigger);
		}

		public void PlaySlideOut()
		{
			Animator.SetTrigger(SlideOutTrigger);
			StartCoroutine(WaitForSlideOutEnd());
		}

		private IEnumerator WaitForSlideOutEnd()
		{
			// A frame first, so the animator has entered the slide-out state.
			yield return null;
			yield return new WaitUntil(() => Animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f);
			SlideOutAnimFinishedSignal.Dispatch();
		}
	}
}
