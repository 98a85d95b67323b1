using UnityEngine;
using BravoNor.Audio;

namespace BravoNor.Common
{
	/// <summary>
	/// A single yes-or-no check that also decides whether test-only UI elements stay hidden.
	/// </summary>
	public interface DeviceSupporter
	{
		/// <summary>
		/// Return whether or not the current device is supported. If not any UI elements that were configured to be 
		/// shows for testing should also be hidden.
		/// </summary>
		bool IsCurrentDeviceSupported();
	}
}
