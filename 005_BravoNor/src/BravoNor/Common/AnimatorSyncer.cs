using UnityEngine;

namespace BravoNor.Common
{
	public static class AnimatorSyncer
	{
		/// <summary>
		/// Brings the animator to the state its parameters call for at once, so an object woken up
		/// shows that state from its first frame.
		/// </summary>
		public static void SyncAnimator(Animator animator)
		{
			animator.Update(0f);
		}
	}
}
