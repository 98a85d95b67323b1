// Stand-in for the game engine's device information (SystemInfo: this machine's) and screen
// capture (ScreenCapture: nothing is drawn here, so a screenshot is a blank PNG of the screen's
// size).
using System;
using System.IO;
using System.Linq;
using System.IO.Compression;
using System.Runtime.InteropServices;

namespace UnityEngine
{
	public enum DeviceType { Unknown, Handheld, Console, Desktop }

	public static class SystemInfo
	{
		public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
		/// <summary>
		/// This is the GC's TotalAvailableMemoryBytes in MiB, which a container or GC limit can set
		/// below the physical memory Unity reports.
		/// </summary>
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
		public static string deviceName { get { return Environment.MachineName; } }
		/// <summary>
		/// Without UNITY_DEVICE_MODEL this is the processor architecture, not the device model name
		/// that Unity reports.
		/// </summary>
		public static string deviceModel { get { return Settings.Get("UNITY_DEVICE_MODEL", RuntimeInformation.OSArchitecture.ToString()); } }
		public static DeviceType deviceType { get { return Application.isMobilePlatform ? DeviceType.Handheld : DeviceType.Desktop; } }

		/// <summary>This machine's first battery (/sys/class/power_supply/BAT*); where there is none, what the engine reports when it cannot tell: level -1, status Unknown.</summary>
		static string Battery
		{
			get
			{
				const string root = "/sys/class/power_supply";
				return Directory.Exists(root) ? Directory.GetDirectories(root, "BAT*").OrderBy(d => d).FirstOrDefault() : null;
			}
		}

		static string ReadBattery(string name)
		{
			var battery = Battery;
			return battery != null && File.Exists(Path.Combine(battery, name)) ? File.ReadAllText(Path.Combine(battery, name)).Trim() : null;
		}

		public static float batteryLevel
		{
			get { return int.TryParse(ReadBattery("capacity"), out var percent) ? percent / 100f : -1f; }
		}

		public static BatteryStatus batteryStatus
		{
			get
			{
				switch (ReadBattery("status"))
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

	public enum BatteryStatus { Unknown, Charging, Discharging, NotCharging, Full }

	public static class ScreenCapture
	{
		/// <summary>Writes the screen as a PNG; a relative name is under persistentDataPath.</summary>
		public static void CaptureScreenshot(string filename)
		{
			var path = Path.Combine(Application.persistentDataPath, filename);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllBytes(path, BlankPng(Screen.width, Screen.height));
		}

		/// <summary>A black RGB image: signature, IHDR, one zlib IDAT of filter-0 rows, IEND.</summary>
		static byte[] BlankPng(int width, int height)
		{
			var raw = new MemoryStream();
			using (var z = new ZLibStream(raw, CompressionLevel.Optimal, true))
			{
				var row = new byte[1 + width * 3];
				for (var y = 0; y < height; y++)
				{
					z.Write(row, 0, row.Length);
				}
			}
			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			var header = new byte[13];
			BigEndian(header, 0, (uint)width);
			BigEndian(header, 4, (uint)height);
			header[8] = 8;
			header[9] = 2;
			Chunk(png, "IHDR", header);
			Chunk(png, "IDAT", raw.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void Chunk(Stream png, string type, byte[] data)
		{
			var head = new byte[8];
			BigEndian(head, 0, (uint)data.Length);
			for (var i = 0; i < 4; i++)
			{
				head[4 + i] = (byte)type[i];
			}
			png.Write(head, 0, 8);
			png.Write(data, 0, data.Length);
			var crc = 0xFFFFFFFFu;
			foreach (var b in new ArraySegment<byte>(head, 4, 4))
			{
				crc = Crc(crc, b);
			}
			foreach (var b in data)
			{
				crc = Crc(crc, b);
			}
			var tail = new byte[4];
			BigEndian(tail, 0, crc ^ 0xFFFFFFFFu);
			png.Write(tail, 0, 4);
		}

		static uint Crc(uint crc, byte b)
		{
			crc ^= b;
			for (var k = 0; k < 8; k++)
			{
				crc = (crc & 1) != 0 ? 0xEDB88320u ^ (crc >> 1) : crc >> 1;
			}
			return crc;
		}

		static void BigEndian(byte[] buffer, int offset, uint value)
		{
			buffer[offset] = (byte)(value >> 24);
			buffer[offset + 1] = (byte)(value >> 16);
			buffer[offset + 2] = (byte)(value >> 8);
			buffer[offset + 3] = (byte)value;
		}
	}
}
