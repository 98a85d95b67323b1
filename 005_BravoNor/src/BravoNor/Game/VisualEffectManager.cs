using UnityEngine;

namespace BravoNor.Game
{
	/// <summary>
	/// Holds a card's visual effects (a buff's glow, a burn ...): each is a child of this object.
	/// </summary>
	public class VisualEffectManager : MonoBehaviour
	{
		public void DestroyAll()
		{
			foreach (Transform effect in transform)
			{
				Destroy(effect.gameObject);
			}
		}
	}
}
