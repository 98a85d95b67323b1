using UnityEngine;

namespace BravoNor.Game
{
	/// <summary>
	/// A first-time tutorial message over the board; hidden until the tutorial shows it.
	/// </summary>
	public class FTUEMessageViewComponent : MonoBehaviour
	{
		public bool Hidden = true;

		public bool IsHidden()
		{
			return Hidden;
		}
	}
}
