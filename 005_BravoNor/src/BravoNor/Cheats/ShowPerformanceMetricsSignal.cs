using strange.extensions.signal.impl;

namespace BravoNor.Cheats
{
	/// <summary>
	/// Asks for the performance metrics display.
	/// </summary>
	public class ShowPerformanceMetricsSignal : Signal
	{
	}
}
