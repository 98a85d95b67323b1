namespace IxlaRia
{
	/// <summary>
	/// The view telling the player their DrateDor account was created.
	/// </summary>
	public interface IDrateDorSuccessfullyCreated
	{
		void InitializeView();
		void SetToAccountCreatedMode();
		void SetToClaimGiftMode();
	}
}
