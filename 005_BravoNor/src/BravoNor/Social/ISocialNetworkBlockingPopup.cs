namespace BravoNor.Social
{
	/// <summary>
	/// A popup that blocks the game while the network is down; it gets the back button first.
	/// </summary>
	public interface ISocialNetworkBlockingPopup
	{
		void OnBackPressed();
	}
}
