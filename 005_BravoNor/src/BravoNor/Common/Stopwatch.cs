using UnityEngine;

namespace BravoNor.Common
{
	/// <summary>
	/// Measures the time since its last snapshot, in whole seconds.
	/// </summary>
	public class Stopwatch
	{
		private float SnapshotAt;

		public void SnapshotTime()
		{
			SnapshotAt = Time.realtimeSinceStartup;
		}

		public int GetElapsedTime()
		{
			return (int)(Time.realtimeSinceStartup - SnapshotAt);
		}
	}
}
