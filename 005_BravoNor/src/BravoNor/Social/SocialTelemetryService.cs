using System.Collections.Generic;
using BravoNor.CopernicusEvents;
using BravoNor.Engine;
using IxlaRia;

namespace BravoNor.Social
{
	/// <summary>
	/// Sends the social layer's telemetry events to the telemetry service; the user's social data
	/// (Facebook id, Facebook and in-game friends) also goes to the game's social user report.
	/// </summary>
	public class SocialTelemetryService
	{
		[Inject]
		public ChannelLogger ChannelLogger { private get; set; }

		[Inject]
		public CopernicusSocialUserTracker CopernicusSocialUserTracker { private get; set; }

		public void ProcessTelemetryEvent(string eventType, Dictionary<string, string> eventParams)
		{
			ChannelLogger.LogDebug("SOCIAL", "Telemetry " + eventType + " " + string.Join(", ", eventParams));
			NimbleBridge_Tracking.GetComponent().LogEvent(eventType, eventParams);
			if (eventType == GlobalTelemetryValues.TELEMETRY_USER_FBID || eventType == GlobalTelemetryValues.TELEMETRY_USER_FB_FRIENDS || eventType == GlobalTelemetryValues.TELEMETRY_USER_INGAME_FRIENDS)
			{
				foreach (KeyValuePair<string, string> userData in eventParams)
				{
					CopernicusSocialUserTracker.AddUserDataAndDispatch(userData.Key, userData.Value);
				}
			}
		}
	}
}
