namespace BravoNor.Scripts.BravoNor.Common
{
	/// <summary>
	/// The channel names the game logs under.
	/// </summary>
	public static class LogChannels
	{
		public const string RESOURCE_LOADING = "RESOURCE_LOADING";
	}
}
