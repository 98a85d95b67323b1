namespace BravoNor.Social
{
	/// <summary>
	/// Watches the network while the game runs.
	/// </summary>
	public interface INetworkMonitorService
	{
		void StartMonitor();
	}
}
