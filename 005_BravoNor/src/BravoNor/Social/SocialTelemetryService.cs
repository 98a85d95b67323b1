using System.Collections.Generic;
using BravoNor.Engine;

namespace BravoNor.Social
{
	/// <summary>
	/// Sends the social layer's telemetry events to the telemetry service.
	/// </summary>
	public class SocialTelemetryService
	{
		[Inject]
		public ChannelLogger ChannelLogger { private get; set; }

		public void ProcessTelemetryEvent(string eventType, Dictionary<string, string> eventParams)
		{
			ChannelLogger.LogDebug("SOCIAL", "Telemetry " + eventType + " " + string.Join(", ", eventParams));
			NimbleBridge_Tracking.GetComponent().LogEvent(eventType, eventParams);
		}
	}
}
