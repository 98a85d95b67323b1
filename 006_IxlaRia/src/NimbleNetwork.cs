/// <summary>
/// The device's network state as Nimble reports it.
/// </summary>
public interface NimbleNetwork
{
	NimbleBridge_Network.NimbleBridge_Network_Status GetNetworkStatus();
	bool IsNetworkWifi();
}
