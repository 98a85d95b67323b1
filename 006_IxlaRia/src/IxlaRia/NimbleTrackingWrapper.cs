/*
 * Forwards tracking events to the NimbleBridge_Tracking component fetched at construction, and
 * builds numbered parameter dictionaries.
 */
using System.Collections.Generic;

namespace IxlaRia
{
    public class NimbleTrackingWrapper : NimbleTracking
    {
        readonly NimbleBridge_Tracking NimbleBridgeTracking;

        public NimbleTrackingWrapper()
        {
            NimbleBridgeTracking = NimbleBridge_Tracking.GetComponent();
        }

        public void LogEvent(string type, Dictionary<string,string> parameters)
        {
            NimbleBridgeTracking.LogEvent(type, parameters);
        }

		public void LogCustomEvent(string type, string eventName, Dictionary<string, string> parameters)
		{
			// Writes into the caller's dictionary and overwrites any existing eventType or
			// eventName keys, so the caller sees these entries afterwards.
			parameters["eventType"] = type;
			parameters["eventName"] = eventName;
			NimbleBridgeTracking.LogEvent("SYNERGYTRACKING::CUSTOM", parameters);
		}

        public Dictionary<string, string> BuildNimbleParameterData(string[] orderedParameters)
        {
            Dictionary<string, string> paramaters = new Dictionary<string, string>();
            for (int i = 0; i < orderedParameters.Length; ++i)
            {
                // D2 pads the number to two digits. Example: ["a", null] gives keyType01=15,
                // keyValue01=a, keyType02=15 and an empty keyValue02. An empty array gives an
                // empty dictionary.
                string keyType = string.Format("keyType{0:D2}", i + 1);
                string keyValue = string.Format("keyValue{0:D2}", i + 1);
                int keyTypeValue = 15;
                paramaters.Add(keyType, keyTypeValue.ToString());
                paramaters.Add(keyValue, orderedParameters[i] ?? string.Empty);
            }

            return paramaters;
        }
    }
}
