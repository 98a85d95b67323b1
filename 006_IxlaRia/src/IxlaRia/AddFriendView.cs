namespace IxlaRia
{
	/// <summary>
	/// The screen for adding a friend by display name.
	/// </summary>
	public class AddFriendView : ScreenView
	{
	}
}
