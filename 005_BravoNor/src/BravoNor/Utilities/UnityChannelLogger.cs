using BravoNor.Engine;
using UnityEngine;

namespace BravoNor.Utilities
{
	/// <summary>
	/// Writes each message to the engine log as "[CHANNEL] message"; warnings and errors go to the
	/// matching log types.
	/// </summary>
	public class UnityChannelLogger : ChannelLogger
	{
		public void LogVerbose(string channel, string message)
		{
			Debug.Log("[" + channel + "] " + message);
		}

		public void LogDebug(string channel, string message)
		{
			Debug.Log("[" + channel + "] " + message);
		}

		public void LogWarning(string channel, string message)
		{
			Debug.LogWarning("[" + channel + "] " + message);
		}

		public void LogError(string channel, string message)
		{
			Debug.LogError("[" + channel + "] " + message);
		}
	}
}
