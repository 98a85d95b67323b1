// Stand-in for the Nimble sign-in/social/telemetry SDK (the NimbleBridge_* C# binding over its native
// library): the error object, the SDK log, age compliance, network status and telemetry, and the
// runtime every stand-in service shares. The SDK's state lives in memory for the run; answers come
// back on a later frame, from a coroutine on the SDK's own scene object "NimbleBridge". The setting
// NIMBLE_FAIL_ONCE (comma-separated: nexus, messaging, presence, friends, inbox) makes the first
// connect of each named service fail once, so a retry can be seen; NIMBLE_BIRTHDATE is the birth
// date entered in the SDK's age gate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>An SDK error; one made by the parameterless constructor is the "no error" object (IsNull).</summary>
public class NimbleBridge_Error
{
	readonly int code;
	readonly string reason;
	readonly string domain;
	readonly NimbleBridge_Error cause;
	readonly bool isNull;

	NimbleBridge_Error() { isNull = true; }

	internal NimbleBridge_Error(int code, string reason, string domain = "NimbleBridge", NimbleBridge_Error cause = null)
	{
		this.code = code;
		this.reason = reason;
		this.domain = domain;
		this.cause = cause;
	}

	internal static NimbleBridge_Error None() { return new NimbleBridge_Error(); }

	public bool IsNull() { return isNull; }
	public int GetCode() { return code; }
	public string GetReason() { return reason; }
	public string GetDomain() { return domain; }
	public NimbleBridge_Error GetCause() { return cause; }
	public override string ToString() { return isNull ? "no error" : domain + " #" + code + ": " + reason; }
}

/// <summary>The SDK's own log: kept in memory for the run (the game echoes what it needs to the console itself).</summary>
public static class NimbleBridge_Log
{
	public enum NimbleBridge_Log_Level { LEVEL_VERBOSE, LEVEL_DEBUG, LEVEL_INFO, LEVEL_WARN, LEVEL_ERROR }

	const int Limit = 1000;
	static readonly List<string> lines = new List<string>();

	public static void LOG(NimbleBridge_Log_Level level, string message)
	{
		lock (lines)
		{
			lines.Add(level + " " + message);
			if (lines.Count > Limit)
			{
				lines.RemoveAt(0);
			}
		}
	}

	internal static string[] Lines { get { lock (lines) { return lines.ToArray(); } } }
}

/// <summary>Age compliance: the birth date entered in the SDK's age gate (setting NIMBLE_BIRTHDATE, yyyy-mm-dd; none if unset).</summary>
public static class NimbleBridge_AgeCompliance
{
	const int CoppaAge = 13;

	public static DateTime? getBirthdate()
	{
		DateTime date;
		return DateTime.TryParse(Settings.Get("NIMBLE_BIRTHDATE", ""), System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out date) ? date : (DateTime?)null;
	}

	/// <summary>COPPA compliant: at least 13 years old today.</summary>
	public static bool isBirthdateCOPPACompliant(DateTime birthdate)
	{
		var today = DateTime.Today;
		var age = today.Year - birthdate.Year;
		if (birthdate.Date > today.AddYears(-age))
		{
			age--;
		}
		return age >= CoppaAge;
	}
}

/// <summary>Network status, read from the engine's reachability (setting UNITY_REACHABILITY).</summary>
public class NimbleBridge_Network
{
	public enum NimbleBridge_Network_Status { STATUS_NONE, STATUS_OK, Network_Status_celular_EDGE, Network_Status_celular_HSDPA }

	static readonly NimbleBridge_Network component = new NimbleBridge_Network();

	public static NimbleBridge_Network GetComponent() { return component; }

	public NimbleBridge_Network_Status GetStatus()
	{
		return Application.internetReachability == NetworkReachability.NotReachable ? NimbleBridge_Network_Status.STATUS_NONE : NimbleBridge_Network_Status.STATUS_OK;
	}

	public bool IsWifi() { return Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork; }
}

/// <summary>Telemetry: the events logged in this run, kept in memory and written to the log ("[Tracking] type {key=value, ...}").</summary>
public class NimbleBridge_Tracking
{
	public static NimbleBridge_Tracking GetComponent() { return NimbleBridgeRuntime.World.Tracking; }

	internal readonly List<KeyValuePair<string, Dictionary<string, string>>> Events = new List<KeyValuePair<string, Dictionary<string, string>>>();

	public void LogEvent(string type, Dictionary<string, string> parameters)
	{
		var copy = new Dictionary<string, string>(parameters ?? new Dictionary<string, string>());
		Events.Add(new KeyValuePair<string, Dictionary<string, string>>(type, copy));
		Debug.Log("[Tracking] " + type + " {" + string.Join(", ", copy.Select(p => p.Key + "=" + p.Value)) + "}");
	}
}

/// <summary>The SDK's scene object: answers are delivered from its coroutines one frame after the request.</summary>
public class NimbleBridgeRunner : MonoBehaviour
{
	internal IEnumerator Deliver(Action answer)
	{
		yield return null;
		answer();
	}
}

/// <summary>The state of the SDK for this run, and the delivery of its answers on a later frame.</summary>
internal static class NimbleBridgeRuntime
{
	static NimbleBridgeRunner runner;
	static NimbleBridgeWorld world;

	/// <summary>The SDK state; a new scene (the scene object gone) starts a new run of the SDK.</summary>
	internal static NimbleBridgeWorld World
	{
		get
		{
			if (runner == null)
			{
				runner = new GameObject("NimbleBridge").AddComponent<NimbleBridgeRunner>();
				world = new NimbleBridgeWorld();
			}
			return world;
		}
	}

	/// <summary>Runs the answer on a later frame.</summary>
	internal static void Later(Action answer)
	{
		var w = World;
		runner.StartCoroutine(runner.Deliver(() =>
		{
			if (w == world)
			{
				answer();
			}
		}));
	}

	/// <summary>True the first time a connect of the named service is asked while NIMBLE_FAIL_ONCE names it.</summary>
	internal static bool FailOnce(string service)
	{
		var names = Settings.Get("NIMBLE_FAIL_ONCE", "").Split(',').Select(n => n.Trim().ToLowerInvariant());
		if (names.Contains(service) && World.FailedOnce.Add(service))
		{
			Debug.LogWarning("NimbleBridge stand-in: failing the " + service + " connect once (NIMBLE_FAIL_ONCE)");
			return true;
		}
		return false;
	}

	internal static long Now { get { return DateTimeOffset.UtcNow.ToUnixTimeSeconds(); } }
}

/// <summary>Everything the SDK holds for one run.</summary>
internal class NimbleBridgeWorld
{
	internal readonly HashSet<string> FailedOnce = new HashSet<string>();
	internal readonly NimbleBridge_Tracking Tracking = new NimbleBridge_Tracking();
	internal readonly NimbleBridge_NexusService Nexus = new NimbleBridge_NexusService();
	internal readonly NimbleBridge_NexusDrateDorService DrateDor = new NimbleBridge_NexusDrateDorService();
	internal readonly NimbleBridge_PresenceService Presence = new NimbleBridge_PresenceService();
	internal readonly NimbleBridge_MessagingService Messaging = new NimbleBridge_MessagingService();
	internal readonly NimbleBridge_FriendsService Friends = new NimbleBridge_FriendsService();
	internal readonly NimbleBridge_FriendsNotificationService FriendsNotification = new NimbleBridge_FriendsNotificationService();
	internal readonly NimbleBridge_InboxService Inbox = new NimbleBridge_InboxService();
	internal readonly NimbleBridge_Facebook2 Facebook = new NimbleBridge_Facebook2();
	internal readonly NimbleBridge_FacebookConnectorService FacebookConnector = new NimbleBridge_FacebookConnectorService();
	internal readonly NimbleBridge_GoogleConnectorService GoogleConnector = new NimbleBridge_GoogleConnectorService();
	int nextId;

	internal string NewId(string prefix) { return prefix + (++nextId); }
}
