using UnityEngine;

namespace BravoNor.Common
{
	/// <summary>
	/// The engine's network reachability.
	/// </summary>
	public class ReachabilityDetector : IReachabilityDetector
	{
		public bool IsOnline
		{
			get { return UnityEngine.Application.internetReachability != NetworkReachability.NotReachable; }
		}
	}
}
