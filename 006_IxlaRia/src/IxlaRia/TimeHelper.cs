using System;

namespace IxlaRia
{
	/// <summary>
	/// Unix time (seconds since 1970, UTC) conversions.
	/// </summary>
	public static class TimeHelper
	{
		public static long GetUtcNowUnixTimeInSeconds()
		{
			return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		}

		/// <summary>
		/// The UTC date and time of a unix timestamp in seconds.
		/// </summary>
		public static DateTime GetUtcNowFromUnixTimestamp(long unixTimestamp)
		{
			return DateTimeOffset.FromUnixTimeSeconds(unixTimestamp).UtcDateTime;
		}
	}
}
