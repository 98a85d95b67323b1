using System.Collections.Generic;

namespace BravoNor.Common
{
	/// <summary>
	/// The feature switches (throttles) turned on for this player; none is on unless set.
	/// </summary>
	public class ThrottleLookup
	{
		public readonly HashSet<string> EnabledThrottles = new HashSet<string>();

		public bool IsThrottleEnabled(string throttleName)
		{
			return EnabledThrottles.Contains(throttleName);
		}
	}
}
