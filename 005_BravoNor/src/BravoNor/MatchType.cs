namespace BravoNor
{
	/// <summary>
	/// The kind of match the player is choosing a hero and deck for.
	/// </summary>
	public enum MatchType
	{
		Pve,
		Pvp
	}

	public static class MatchTypeExtensions
	{
		public static bool IsPvp(this MatchType matchType)
		{
			return matchType == MatchType.Pvp;
		}
	}
}
