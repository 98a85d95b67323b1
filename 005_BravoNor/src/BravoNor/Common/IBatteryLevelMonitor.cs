namespace BravoNor.Common
{
	/// <summary>
	/// The device's battery: whether it is charging and its level (0 to 1, -1 when unknown).
	/// </summary>
	public interface IBatteryLevelMonitor
	{
		bool IsCharging { get; }
		float CurrentBatteryLevel { get; }
	}
}
