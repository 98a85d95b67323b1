using System.Collections.Generic;

/// <summary>
/// Telemetry as the framework uses it (NimbleTrackingWrapper).
/// </summary>
public interface NimbleTracking
{
	void LogEvent(string type, Dictionary<string, string> parameters);
	void LogCustomEvent(string type, string eventName, Dictionary<string, string> parameters);
	Dictionary<string, string> BuildNimbleParameterData(string[] orderedParameters);
}
