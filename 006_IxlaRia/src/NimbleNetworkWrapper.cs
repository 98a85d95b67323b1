/// <summary>
/// Adapter over the platform network service.
/// </summary>
public class NimbleNetworkWrapper : NimbleNetwork
{
	private readonly NimbleBridge_Network WrappedNetwork;

	public NimbleNetworkWrapper()
	{
		// Fetches the bridge's network component once, when the wrapper is built, and both queries
		// below forward to that same instance.
		WrappedNetwork = NimbleBridge_Network.GetComponent();
	}

	public NimbleBridge_Network.NimbleBridge_Network_Status GetNetworkStatus()
	{
		return WrappedNetwork.GetStatus();
	}

	public bool IsNetworkWifi()
	{
		return WrappedNetwork.IsWifi();
	}
}
