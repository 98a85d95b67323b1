namespace IxlaRia
{
	/// <summary>
	/// Receives the Game Center login status the native side reports.
	/// </summary>
	public interface IGameCenterLoginStatusBroadcastHandler
	{
		void GameCenterLoginChanged(string status);
	}
}
