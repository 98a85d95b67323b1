namespace IxlaRia
{
	/// <summary>
	/// The layouts an inbox message's content names in its Format.
	/// </summary>
	public static class InboxMessageFormat
	{
		public const string BasicText = "BasicText";
		public const string BasicAction = "BasicAction";
		public const string BasicClaim = "BasicClaim";
	}
}
