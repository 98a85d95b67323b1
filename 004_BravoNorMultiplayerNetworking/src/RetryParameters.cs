/*
 * Holds how many times to retry and how long to wait between tries.
 */
using BravoNor.Multiplayer.Networking;

namespace BravoNor.Multiplayer.Networking
{
	public struct RetryParameters
	{
		public int RetryCount;
		public float RetryDelay;
	}
}
