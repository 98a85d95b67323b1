namespace IxlaRia
{
	/// <summary>
	/// Shows the view telling the player their DrateDor account was created.
	/// </summary>
	public interface IDrateDorRegistrationSuccessfulController
	{
		void LoadAndShowAccountCreatedView();
		void CheatCloseAccountCreatedView();
	}
}
