// Stand-in for the device memory plugin (meminfo): getMemInfo reads the machine's /proc/meminfo
// into minf, in kilobytes as the kernel reports them; false where that file cannot be read.
using System;
using System.IO;

public static class meminfo
{
	public struct MemInfo
	{
		public long memtotal;
		public long memfree;
	}

	public static MemInfo minf;

	public static bool getMemInfo()
	{
		try
		{
			foreach (var line in File.ReadAllLines("/proc/meminfo"))
			{
				var parts = line.Split(new[] { ' ', ':' }, StringSplitOptions.RemoveEmptyEntries);
				if (parts[0] == "MemTotal")
				{
					minf.memtotal = long.Parse(parts[1]);
				}
				else if (parts[0] == "MemFree")
				{
					minf.memfree = long.Parse(parts[1]);
				}
			}
			return true;
		}
		catch (IOException)
		{
			return false;
		}
		catch (UnauthorizedAccessException)
		{
			return false;
		}
	}
}
