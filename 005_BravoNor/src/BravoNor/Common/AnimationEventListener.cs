using System;
using UnityEngine;

namespace BravoNor.Common
{
	/// <summary>
	/// Receives the animation events of the Animator on its object: the clip's last event calls
	/// OnAnimationComplete, which raises AnimationComplete.
	/// </summary>
	public class AnimationEventListener : MonoBehaviour
	{
		public event EventHandler AnimationComplete;

		public void OnAnimationComplete()
		{
			if (AnimationComplete != null)
			{
				AnimationComplete(this, EventArgs.Empty);
			}
		}
	}
}
