using System;
using System.Collections.Generic;
using System.Reflection;

namespace BravoNor.CopernicusEvents
{
	/// <summary>
	/// Sends the game's Copernicus telemetry events through the Nimble tracking service, as custom
	/// events of the type "Copernicus", each with the session it belongs to.
	/// </summary>
	public class CopernicusClient
	{
		public const string EVENT_TYPE = "Copernicus";

		[Inject]
		public NimbleTracking NimbleTracking { private get; set; }

		/// <summary>
		/// The session the events are sent in; a new one at each start of a session.
		/// </summary>
		public string SessionId { get; private set; }

		public string StartSession()
		{
			SessionId = Guid.NewGuid().ToString("N");
			return SessionId;
		}

		public void SendEvent(string eventName, Dictionary<string, string> parameters)
		{
			parameters["SessionId"] = SessionId ?? string.Empty;
			NimbleTracking.LogCustomEvent(EVENT_TYPE, eventName, parameters);
		}

		/// <summary>
		/// Sends the event's public fields as its parameters.
		/// </summary>
		public void SendEvent(string eventName, object eventData)
		{
			SendEvent(eventName, ToParameters(eventData));
		}

		/// <summary>
		/// The public fields and properties of the objects by name, each value as text; fields that
		/// have no value are left out.
		/// </summary>
		public Dictionary<string, string> ToParameters(params object[] eventData)
		{
			var parameters = new Dictionary<string, string>();
			foreach (object data in eventData)
			{
				foreach (FieldInfo field in data.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				{
					Add(parameters, field.Name, field.GetValue(data));
				}
				foreach (PropertyInfo property in data.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
				{
					Add(parameters, property.Name, property.GetValue(data));
				}
			}
			return parameters;
		}

		private static void Add(Dictionary<string, string> parameters, string name, object value)
		{
			if (value != null)
			{
				parameters[name] = value.ToString();
			}
		}
	}
}
