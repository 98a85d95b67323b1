using UnityEngine;

namespace BravoNor.Common
{
	/// <summary>
	/// The battery as the engine reports it.
	/// </summary>
	public class BatteryLevelMonitor : IBatteryLevelMonitor
	{
		public bool IsCharging
		{
			get { return SystemInfo.batteryStatus == BatteryStatus.Charging; }
		}

		public float CurrentBatteryLevel
		{
			get { return SystemInfo.batteryLevel; }
		}
	}
}
