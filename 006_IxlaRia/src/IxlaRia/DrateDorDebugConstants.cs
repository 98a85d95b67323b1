namespace IxlaRia
{
	/// <summary>
	/// The DrateDor test account the cheat menu uses.
	/// </summary>
	public static class DrateDorDebugConstants
	{
		public const string EA_ACCOUNT_TEST_EMAIL = "ixlaria.test@example.com";
		public const string EA_ACCOUNT_TEST_CODE = "000000";
		public const string EA_ACCOUNT_TEST_PASSWORD = "IxlaRiaTest1";
	}
}
