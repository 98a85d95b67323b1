using UnityEngine;

namespace BravoNor.Game
{
	/// <summary>
	/// The animated part of a hero's model.
	/// </summary>
	public class HeroAvatarView : MonoBehaviour
	{
		public Animator Animator;

		public void PlaySelectScreenAnimation()
		{
			Animator.SetTrigger("SelectScreen");
		}
	}
}
