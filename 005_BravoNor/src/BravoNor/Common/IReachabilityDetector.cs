namespace BravoNor.Common
{
	/// <summary>
	/// Whether the device can reach the network.
	/// </summary>
	public interface IReachabilityDetector
	{
		bool IsOnline { get; }
	}
}
