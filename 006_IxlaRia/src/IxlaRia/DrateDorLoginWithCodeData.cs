namespace IxlaRia
{
	/// <summary>
	/// A DrateDor login with the code mailed to the player.
	/// </summary>
	public struct DrateDorLoginWithCodeData
	{
		public string UserEmail;
		public string AuthCode;
	}
}
