namespace IxlaRia
{
	/// <summary>
	/// The kinds of action an inbox message can carry.
	/// </summary>
	public static class InboxMessageActionTypes
	{
		public const string ActionOpenURL = "OpenURL";
		public const string ActionDeeplink = "Deeplink";
		public const string ActionClaimReward = "ClaimReward";
	}
}
