using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// Passes a telemetry event of the framework (its name and parameters) to the game.
	/// </summary>
	public class SendIxlaRiaTelemetrySignal : Signal<string, System.Collections.Generic.Dictionary<string, string>>
	{
	}
}
