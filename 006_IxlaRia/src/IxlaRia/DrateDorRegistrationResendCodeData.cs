namespace IxlaRia
{
	/// <summary>
	/// A request to mail the DrateDor registration code again.
	/// </summary>
	public struct DrateDorRegistrationResendCodeData
	{
		public string UserEmail;
	}
}
