using UnityEngine;

namespace BravoNor.Game
{
	/// <summary>
	/// A hero's model: its avatar and the glow shown while its signature power is charged; the
	/// idle it plays is an animator integer.
	/// </summary>
	public class HeroViewComponent : MonoBehaviour, HeroView
	{
		public HeroAvatarView Avatar;
		public GameObject PoweredGlow;

		public GameObject GetGameObject()
		{
			return gameObject;
		}

		public void SetIdle(IdleType idleType)
		{
			Avatar.Animator.SetInteger("Idle", (int)idleType);
		}

		public HeroAvatarView GetAvatar()
		{
			return Avatar;
		}

		public void PrimaryPowerActivate()
		{
			PoweredGlow.SetActive(true);
		}
	}
}
