/*
 * Device-support policy that reports every device as supported, without conditions.
 */
using UnityEngine;

namespace BravoNor.Common
{
	public class AllDeviceSupporter : DeviceSupporter
	{
		public AllDeviceSupporter ()
		{
		}

		#region DeviceSupporter implementation
		public bool IsCurrentDeviceSupported()
		{
			return true;
		}
		#endregion
	}
}
