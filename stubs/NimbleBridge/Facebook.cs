// Stand-in for the Nimble SDK's Facebook and Google Play connectors. No Facebook or Google account
// can be reached from this machine: logins and requests answer with an error and the state stays
// logged out.
using System.Collections.Generic;
using SimpleJSON;

public class NimbleBridge_Facebook2
{
	public enum State { LoggedOut, LoggedIn }

	public delegate void RequestCallback(JSONNode data, NimbleBridge_Error error);
	public delegate void StateChangedCallback(State state);

	public class StateChangedListener { internal StateChangedCallback callback; }

	readonly List<StateChangedListener> listeners = new List<StateChangedListener>();

	public static NimbleBridge_Facebook2 GetComponent() { return NimbleBridgeRuntime.World.Facebook; }

	static NimbleBridge_Error Unreachable() { return new NimbleBridge_Error(1003, "Facebook is not reachable", "Facebook"); }

	public State GetState() { return State.LoggedOut; }
	public string GetAccessToken() { return null; }

	public StateChangedListener AddStateChangedListener(StateChangedCallback callback)
	{
		var l = new StateChangedListener { callback = callback };
		listeners.Add(l);
		return l;
	}

	public void RemoveStateChangedListener(StateChangedListener listener) { listeners.Remove(listener); }

	public void Login(string[] permissions, RequestCallback callback) { NimbleBridgeRuntime.Later(() => callback(null, Unreachable())); }
	public void Logout() { }
	public void RequestFriends(Dictionary<string, string> parameters, RequestCallback callback) { NimbleBridgeRuntime.Later(() => callback(null, Unreachable())); }
	public void RequestUserInfo(Dictionary<string, string> parameters, RequestCallback callback) { NimbleBridgeRuntime.Later(() => callback(null, Unreachable())); }
}

public class NimbleBridge_FacebookConnectorService
{
	public static NimbleBridge_FacebookConnectorService GetComponent() { return NimbleBridgeRuntime.World.FacebookConnector; }

	/// <summary>Links the persona to a Facebook token; without a token there is nothing to link.</summary>
	public void Connect(string accessToken) { }
}

/// <summary>Links the persona to Google Play: the connector asks the game for a server auth code, which Google would then verify.</summary>
public class NimbleBridge_GoogleConnectorService
{
	public delegate void RequestCallback(JSONNode data, NimbleBridge_Error error);
	public delegate void ServerAuthCodeCallback(string serverClientId, RequestCallback callback);

	const string ServerClientId = "nimble-stand-in";

	public static NimbleBridge_GoogleConnectorService GetComponent() { return NimbleBridgeRuntime.World.GoogleConnector; }

	public void Connect(ServerAuthCodeCallback authCodeProvider)
	{
		NimbleBridgeRuntime.Later(() => authCodeProvider(ServerClientId, (data, error) =>
			UnityEngine.Debug.LogWarning("NimbleBridge stand-in: Google Play is not reachable to verify the server auth code; the persona stays unlinked")));
	}

	public void Disconnect() { }
}
