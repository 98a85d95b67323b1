namespace BravoNor.Common
{
	/// <summary>
	/// The game's view of the Nimble SDK's network component: the connection status and whether
	/// the device is on Wi-Fi.
	/// </summary>
	public class NimbleNetwork
	{
		public bool IsNetworkWifi()
		{
			return NimbleBridge_Network.GetComponent().IsWifi();
		}

		public NimbleBridge_Network.NimbleBridge_Network_Status GetNetworkStatus()
		{
			return NimbleBridge_Network.GetComponent().GetStatus();
		}
	}
}
