namespace IxlaRia
{
	/// <summary>
	/// A DrateDor login with the account's password.
	/// </summary>
	public struct DrateDorLoginWithPasswordData
	{
		public string UserEmail;
		public string AccountPassword;
	}
}
