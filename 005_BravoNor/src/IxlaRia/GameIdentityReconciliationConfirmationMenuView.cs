namespace IxlaRia
{
	/// <summary>
	/// The game's confirmation of the profile picked.
	/// </summary>
	public class GameIdentityReconciliationConfirmationMenuView : IdentityReconciliationConfirmationMenuView
	{
	}
}
