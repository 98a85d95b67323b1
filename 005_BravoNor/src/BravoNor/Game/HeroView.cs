using UnityEngine;

namespace BravoNor.Game
{
	/// <summary>
	/// A hero's model.
	/// </summary>
	public interface HeroView
	{
		GameObject GetGameObject();

		void SetIdle(IdleType idleType);

		HeroAvatarView GetAvatar();

		/// <summary>
		/// Shows the hero with its signature power charged.
		/// </summary>
		void PrimaryPowerActivate();
	}
}
