using UnityEngine;

namespace BravoNor.Game
{
	/// <summary>
	/// The battle's banner naming the phase of the turn in progress.
	/// </summary>
	public class PhaseIndicatorViewComponent : MonoBehaviour
	{
		public string CurrentPhase = string.Empty;

		public string GetCurrentPhase()
		{
			return CurrentPhase;
		}
	}
}
