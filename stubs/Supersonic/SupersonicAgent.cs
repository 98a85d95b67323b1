// Stand-in for the Supersonic ads SDK's rewarded videos. No ad network is reached here: no video
// is ever filled, unless a test's own call fills one (SetRewardedVideoFilled).
namespace SupersonicSdk
{
	public static class SupersonicAgent
	{
		static bool filled;

		/// <summary>Whether a rewarded video is ready to be shown.</summary>
		public static bool IsRewardedVideoAvailable()
		{
			return filled;
		}

		/// <summary>Fills (or empties) the rewarded video slot; for tests.</summary>
		public static void SetRewardedVideoFilled(bool isFilled)
		{
			filled = isFilled;
		}
	}
}
