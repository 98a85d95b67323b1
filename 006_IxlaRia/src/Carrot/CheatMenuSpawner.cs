using UnityEngine;

namespace Carrot
{
	/// <summary>
	/// Opens the Carrot cheat menu. The menu has no display in this build, which spawning it
	/// reports in the log.
	/// </summary>
	public class CheatMenuSpawner : MonoBehaviour
	{
		public void SpawnCheatMenu()
		{
			Debug.LogWarning("Carrot cheat menu has no display here");
		}
	}
}
