/*
 * Connection state, where the upper-case names share the values of the mixed-case ones.
 */
namespace BravoNor.Multiplayer.Networking
{
	public enum Connectivity
	{
		Connected,
		NotConnected,
		CONNECTED = Connected,
		DISCONNECTED = NotConnected,
    }
}
