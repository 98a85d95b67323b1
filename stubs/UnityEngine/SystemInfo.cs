// Stand-in for the engine's SystemInfo, the members the game reads: the battery, read from this
// machine's first battery (/sys/class/power_supply/BAT*); a machine without one reports what the
// engine reports where it cannot tell: level -1, status Unknown.
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum BatteryStatus { Unknown, Charging, Discharging, NotCharging, Full }

	public static class SystemInfo
	{
		static string Battery
		{
			get
			{
				const string root = "/sys/class/power_supply";
				return Directory.Exists(root) ? Directory.GetDirectories(root, "BAT*").OrderBy(d => d).FirstOrDefault() : null;
			}
		}

		static string Read(string name)
		{
			var battery = Battery;
			return battery != null && File.Exists(Path.Combine(battery, name)) ? File.ReadAllText(Path.Combine(battery, name)).Trim() : null;
		}

		public static float batteryLevel
		{
			get { return int.TryParse(Read("capacity"), out var percent) ? percent / 100f : -1f; }
		}

		public static BatteryStatus batteryStatus
		{
			get
			{
				switch (Read("status"))
				{
					case "Charging": return BatteryStatus.Charging;
					case "Discharging": return BatteryStatus.Discharging;
					case "Not charging": return BatteryStatus.NotCharging;
					case "Full": return BatteryStatus.Full;
					default: return BatteryStatus.Unknown;
				}
			}
		}
	}
}
