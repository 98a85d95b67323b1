// Stand-in for the Nimble SDK's Facebook and Google Play connectors. Facebook answers from the
// Facebook account signed in on the device and its friends (none unless the tests sign one in):
// without an account the login is cancelled. The connectors link the account to the persona, or
// report the conflict when it is linked to another.
using System.Collections.Generic;
using System.Linq;
using SimpleJSON;

public class NimbleBridge_Facebook2
{
	public enum State { LoggedOut, LoggedIn }

	internal const string Authenticator = "AUTHENTICATOR_FACEBOOK";

	public delegate void RequestCallback(JSONNode data, NimbleBridge_Error error);
	public delegate void StateChangedCallback(State state);

	public class StateChangedListener { internal StateChangedCallback callback; }

	readonly List<StateChangedListener> listeners = new List<StateChangedListener>();
	State state = State.LoggedOut;

	/// <summary>The Facebook account on the device (its user id) and its name; null when none.</summary>
	internal string account;
	internal string accountName;

	/// <summary>The Facebook user ids and names of the account's friends.</summary>
	internal readonly Dictionary<string, string> friends = new Dictionary<string, string>();

	public static NimbleBridge_Facebook2 GetComponent() { return NimbleBridgeRuntime.World.Facebook; }

	static NimbleBridge_Error NotLoggedIn() { return new NimbleBridge_Error(1004, "Facebook login cancelled", "Facebook"); }

	public State GetState() { return state; }
	public string GetAccessToken() { return state == State.LoggedIn ? "fb-token:" + account : null; }

	public StateChangedListener AddStateChangedListener(StateChangedCallback callback)
	{
		var l = new StateChangedListener { callback = callback };
		listeners.Add(l);
		return l;
	}

	public void RemoveStateChangedListener(StateChangedListener listener) { listeners.Remove(listener); }

	void SetState(State value)
	{
		state = value;
		foreach (var l in listeners.ToArray())
		{
			l.callback(value);
		}
	}

	public void Login(string[] permissions, RequestCallback callback)
	{
		NimbleBridgeRuntime.Later(() =>
		{
			if (account == null)
			{
				callback(null, NotLoggedIn());
				return;
			}
			state = State.LoggedIn;
			callback(JSON.Parse("{\"accessToken\":\"" + GetAccessToken() + "\"}"), NimbleBridge_Error.None());
			SetState(State.LoggedIn);
		});
	}

	public void Logout()
	{
		if (state == State.LoggedIn)
		{
			NimbleBridgeRuntime.World.Nexus.LogOut(Authenticator);
			SetState(State.LoggedOut);
		}
	}

	public void RequestFriends(Dictionary<string, string> parameters, RequestCallback callback)
	{
		NimbleBridgeRuntime.Later(() =>
		{
			var list = string.Join(",", friends.Select(f => "{\"id\":\"" + f.Key + "\",\"name\":\"" + f.Value + "\",\"picture\":{\"data\":{\"url\":\"\"}}}"));
			callback(state == State.LoggedIn ? JSON.Parse("{\"data\":[" + list + "],\"summary\":{\"total_count\":" + friends.Count + "}}") : null,
				state == State.LoggedIn ? NimbleBridge_Error.None() : NotLoggedIn());
		});
	}

	public void RequestUserInfo(Dictionary<string, string> parameters, RequestCallback callback)
	{
		NimbleBridgeRuntime.Later(() =>
		{
			callback(state == State.LoggedIn ? JSON.Parse("{\"id\":\"" + account + "\",\"name\":\"" + accountName + "\",\"picture\":{\"data\":{\"url\":\"\"}}}") : null,
				state == State.LoggedIn ? NimbleBridge_Error.None() : NotLoggedIn());
		});
	}
}

public class NimbleBridge_FacebookConnectorService
{
	public static NimbleBridge_FacebookConnectorService GetComponent() { return NimbleBridgeRuntime.World.FacebookConnector; }

	/// <summary>Links the persona to the Facebook account the token is for.</summary>
	public void Connect(string accessToken)
	{
		if (accessToken != null && accessToken.StartsWith("fb-token:"))
		{
			NimbleBridgeRuntime.World.Nexus.LogIn(NimbleBridge_Facebook2.Authenticator, accessToken.Substring("fb-token:".Length));
		}
	}
}

/// <summary>Links the persona to Google Play: the connector asks the game for a server auth code, which Google would then verify.</summary>
public class NimbleBridge_GoogleConnectorService
{
	public delegate void RequestCallback(JSONNode data, NimbleBridge_Error error);
	public delegate void ServerAuthCodeCallback(string serverClientId, RequestCallback callback);

	internal const string Authenticator = "AUTHENTICATOR_GOOGLE";
	const string ServerClientId = "nimble-stand-in";

	public static NimbleBridge_GoogleConnectorService GetComponent() { return NimbleBridgeRuntime.World.GoogleConnector; }

	/// <summary>The code the Play Games stand-in gives names the Google account it is for; that account is linked.</summary>
	public void Connect(ServerAuthCodeCallback authCodeProvider)
	{
		NimbleBridgeRuntime.Later(() => authCodeProvider(ServerClientId, (data, error) =>
		{
			var code = data != null ? data["serverAuthCode"].Value : null;
			if (code == null || !code.StartsWith("code:"))
			{
				UnityEngine.Debug.LogWarning("NimbleBridge stand-in: no valid Google server auth code; the persona stays unlinked");
				return;
			}
			NimbleBridgeRuntime.World.Nexus.LogIn(Authenticator, code.Substring("code:".Length));
		}));
	}

	public void Disconnect() { NimbleBridgeRuntime.World.Nexus.LogOut(Authenticator); }
}
