// Stand-in for the Nimble SDK's identity service (Nexus: anonymous login, the player's persona and
// display name, persona look-ups, the accounts of other authenticators linked to personas) and its
// DrateDor account service. In memory for the run, but the anonymous login, which is the device's:
// its first run makes a persona, kept (with its name) in the persistent data folder
// (NimbleAnonymousLogin.json) for the next runs; look-ups answer from the personas this run knows
// (the tests add players of other devices). Logging in to an account that is linked to another
// persona reports a persona conflict; the persona kept is the device's login from then on.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SimpleJSON;
using UnityEngine;

public class NimbleBridge_NexusPersona
{
	public string personaId;
	public string displayName;
}

/// <summary>Settles a persona conflict by naming the persona to keep.</summary>
public class NimbleBridge_NexusPersonaConflictResolver
{
	readonly string[] conflicted;
	bool resolved;

	internal NimbleBridge_NexusPersonaConflictResolver(string[] conflicted) { this.conflicted = conflicted; }

	/// <summary>A made-up conflict (the social framework's cheat) between a new persona and the player's.</summary>
	public NimbleBridge_NexusPersonaConflictResolver() : this(new[] { NimbleBridgeRuntime.World.Nexus.Join(null).personaId, NimbleBridgeRuntime.World.Nexus.PersonaId }) { }

	public bool IsInvalid { get { return resolved; } }
	public string[] GetConflictedPersonaIds() { return conflicted; }

	public void ResolveConflict(string activePersonaId)
	{
		resolved = true;
		NimbleBridgeRuntime.World.Nexus.Activate(activePersonaId);
	}
}

public class NimbleBridge_NexusService
{
	/// <summary>Login states; READY (3) once the anonymous login has a persona.</summary>
	public enum Status { NONE, INITIALIZING, LOGGING_IN, READY }

	public class StatusInfo
	{
		public Status status;
	}

	public class StatusUpdateListener
	{
		internal StatusUpdateCallback callback;
	}

	public delegate void PersonaConflictCallback(NimbleBridge_NexusPersonaConflictResolver resolver);
	public delegate void PersonaCallback(NimbleBridge_NexusPersona persona, NimbleBridge_Error error);
	public delegate void PersonasCallback(Dictionary<string, NimbleBridge_NexusPersona> personas, NimbleBridge_Error error);
	public delegate void PersonaListCallback(NimbleBridge_NexusPersona[] personas, NimbleBridge_Error error);
	public delegate void DisplayNameCallback(string displayName, NimbleBridge_Error error);
	public delegate void StatusUpdateCallback(StatusInfo statusInfo);

	const int MinNameLength = 3;
	const int MaxNameLength = 20;
	readonly List<StatusUpdateListener> listeners = new List<StatusUpdateListener>();
	readonly List<NimbleBridge_NexusPersona> personas = new List<NimbleBridge_NexusPersona>();
	readonly HashSet<string> authenticators = new HashSet<string>();
	readonly Dictionary<string, string> links = new Dictionary<string, string>();
	PersonaConflictCallback conflictCallback;
	Status status = Status.NONE;
	NimbleBridge_NexusPersona persona;
	string accessToken;

	public static NimbleBridge_NexusService GetComponent() { return NimbleBridgeRuntime.World.Nexus; }

	/// <summary>Starts the anonymous login with the game's shared secret; the persona is ready on a later frame.</summary>
	public NimbleBridge_Error Initialize(string anonymousSecret, PersonaConflictCallback conflictCallback)
	{
		if (string.IsNullOrEmpty(anonymousSecret))
		{
			return new NimbleBridge_Error(100, "Missing anonymous secret for this platform", "Nexus");
		}
		if (NimbleBridgeRuntime.FailOnce("nexus"))
		{
			return new NimbleBridge_Error(1001, "Network unavailable", "Nexus");
		}
		if (status != Status.NONE)
		{
			return NimbleBridge_Error.None();
		}
		SetStatus(Status.LOGGING_IN);
		this.conflictCallback = conflictCallback;
		NimbleBridgeRuntime.Later(() =>
		{
			if (File.Exists(DeviceLoginFile))
			{
				persona = JsonUtility.FromJson<NimbleBridge_NexusPersona>(File.ReadAllText(DeviceLoginFile));
				personas.Add(persona);
			}
			else
			{
				persona = Join(null);
				KeepDeviceLogin();
			}
			accessToken = Guid.NewGuid().ToString("N");
			authenticators.Add("AUTHENTICATOR_ANONYMOUS");
			SetStatus(Status.READY);
		});
		return NimbleBridge_Error.None();
	}

	static string DeviceLoginFile { get { return Path.Combine(Application.persistentDataPath, "NimbleAnonymousLogin.json"); } }

	/// <summary>The device's anonymous login keeps its persona (as named now) for the next runs.</summary>
	void KeepDeviceLogin() { File.WriteAllText(DeviceLoginFile, JsonUtility.ToJson(persona)); }

	void SetStatus(Status value)
	{
		status = value;
		foreach (var l in listeners.ToArray())
		{
			l.callback(GetStatusInfo());
		}
	}

	/// <summary>A new persona (a player of another device when not this one's); named as Nimble names new personas unless a name is given.</summary>
	internal NimbleBridge_NexusPersona Join(string displayName)
	{
		var id = "1000" + new System.Random().Next(100000000, 999999999);
		var joined = new NimbleBridge_NexusPersona { personaId = id, displayName = displayName ?? "Player" + id.Substring(id.Length - 10) };
		personas.Add(joined);
		return joined;
	}

	/// <summary>Links an account of another authenticator to a persona.</summary>
	internal void Link(string authenticator, string account, string personaId) { links[authenticator + ":" + account] = personaId; }

	/// <summary>
	/// The persona logs in to an account of another authenticator: an account linked to another
	/// persona reports the conflict between the two; else the account is linked to this persona.
	/// </summary>
	internal void LogIn(string authenticator, string account)
	{
		string linked;
		authenticators.Add(authenticator);
		if (links.TryGetValue(authenticator + ":" + account, out linked) && linked != PersonaId)
		{
			if (conflictCallback != null)
			{
				conflictCallback(new NimbleBridge_NexusPersonaConflictResolver(new[] { PersonaId, linked }));
			}
			return;
		}
		Link(authenticator, account, PersonaId);
	}

	internal void LogOut(string authenticator) { authenticators.Remove(authenticator); }

	/// <summary>The persona kept: the device's anonymous login from now on.</summary>
	internal void Activate(string personaId)
	{
		persona = personas.FirstOrDefault(p => p.personaId == personaId) ?? persona;
		KeepDeviceLogin();
	}

	internal NimbleBridge_NexusPersona Find(string personaId) { return personas.FirstOrDefault(p => p.personaId == personaId); }

	internal bool IsReady { get { return status == Status.READY; } }

	internal string PersonaId { get { return persona != null ? persona.personaId : null; } }

	static NimbleBridge_Error NotReady() { return new NimbleBridge_Error(1002, "Nexus not logged in", "Nexus"); }

	public StatusInfo GetStatusInfo() { return new StatusInfo { status = status }; }
	public NimbleBridge_NexusPersona GetPersona() { return persona; }
	public string GetDisplayName() { return persona != null ? persona.displayName : null; }
	public string GetAccessToken() { return accessToken; }
	public HashSet<string> GetLoggedInAuthenticators() { return new HashSet<string>(authenticators); }

	public StatusUpdateListener AddStatusUpdateListener(StatusUpdateCallback callback)
	{
		var listener = new StatusUpdateListener { callback = callback };
		listeners.Add(listener);
		return listener;
	}

	public void RemoveStatusUpdateListener(StatusUpdateListener listener) { listeners.Remove(listener); }

	public void RequestPersona(PersonaCallback callback)
	{
		NimbleBridgeRuntime.Later(() => callback(persona, persona != null ? NimbleBridge_Error.None() : NotReady()));
	}

	/// <summary>The personas linked to the given account ids of another authenticator, by account id.</summary>
	public void RequestPersonaForFriends(string authenticatorType, HashSet<string> friendIds, PersonasCallback callback)
	{
		NimbleBridgeRuntime.Later(() =>
		{
			string linked;
			var found = friendIds.Where(id => links.TryGetValue(authenticatorType + ":" + id, out linked)).ToDictionary(id => id, id => Find(links[authenticatorType + ":" + id]));
			callback(found, IsReady ? NimbleBridge_Error.None() : NotReady());
		});
	}

	public void RequestPersonaForPersonaIds(HashSet<string> personaIds, PersonasCallback callback)
	{
		NimbleBridgeRuntime.Later(() => callback(personas.Where(p => personaIds.Contains(p.personaId)).ToDictionary(p => p.personaId), IsReady ? NimbleBridge_Error.None() : NotReady()));
	}

	public void RequestPersonaForDisplayName(string displayName, PersonaListCallback callback)
	{
		NimbleBridgeRuntime.Later(() => callback(personas.Where(p => string.Equals(p.displayName, displayName, StringComparison.OrdinalIgnoreCase)).ToArray(), IsReady ? NimbleBridge_Error.None() : NotReady()));
	}

	/// <summary>Sets the persona's name: 202/203 too short/long, 204 not letters, digits or '_', 201 taken, 1001 offline.</summary>
	public void SetDisplayName(string displayName, DisplayNameCallback callback)
	{
		NimbleBridgeRuntime.Later(() =>
		{
			NimbleBridge_Error error = null;
			var name = displayName ?? "";
			if (persona == null)
				error = NotReady();
			else if (Application.internetReachability == NetworkReachability.NotReachable)
				error = new NimbleBridge_Error(1001, "Network unavailable", "Nexus");
			else if (name.Length < MinNameLength)
				error = new NimbleBridge_Error(202, "Display name too short", "Nexus");
			else if (name.Length > MaxNameLength)
				error = new NimbleBridge_Error(203, "Display name too long", "Nexus");
			else if (!name.All(c => c < 128 && (char.IsLetterOrDigit(c) || c == '_')))
				error = new NimbleBridge_Error(204, "Display name not allowed", "Nexus");
			else if (personas.Any(p => p != persona && string.Equals(p.displayName, name, StringComparison.OrdinalIgnoreCase)))
				error = new NimbleBridge_Error(201, "Display name taken", "Nexus");
			if (error == null)
			{
				persona.displayName = name;
				KeepDeviceLogin();
			}
			callback(persona != null ? persona.displayName : null, error ?? NimbleBridge_Error.None());
		});
	}
}

/// <summary>
/// The DrateDor account service: an email registers with a birth date and gets a code (the mail
/// the player would get is written to the log); logging in with that code, or with a password,
/// links the account to the persona.
/// </summary>
public class NimbleBridge_NexusDrateDorService
{
	public enum State { LOGGED_OUT, AWAITING_CODE, LOGGED_IN }

	public delegate void RequestCallback(JSONNode data, NimbleBridge_Error error);

	class Account
	{
		public string email;
		public string code;
		public string password;
		public bool verified;
	}

	internal const string Authenticator = "AUTHENTICATOR_EA";
	readonly Dictionary<string, Account> accounts = new Dictionary<string, Account>(StringComparer.OrdinalIgnoreCase);
	State state = State.LOGGED_OUT;

	public static NimbleBridge_NexusDrateDorService GetComponent() { return NimbleBridgeRuntime.World.DrateDor; }

	public State GetState() { return state; }

	/// <summary>An account made elsewhere (on the web, on another device) with its password, linked to that persona.</summary>
	internal void AddAccount(string email, string password, string personaId)
	{
		accounts[email] = new Account { email = email, password = password, verified = true };
		NimbleBridgeRuntime.World.Nexus.Link(Authenticator, email, personaId);
	}

	static NimbleBridge_Error Fail(int code, string description)
	{
		return new NimbleBridge_Error(code, "{\"error\":\"invalid_request\",\"error_description\":\"" + description + "\"}", "DrateDor");
	}

	static JSONNode Data(Account account)
	{
		return JSON.Parse("{\"email\":\"" + account.email + "\",\"pid\":\"" + NimbleBridgeRuntime.World.Nexus.PersonaId + "\"}");
	}

	void SendCode(Account account)
	{
		account.code = new System.Random().Next(100000, 999999).ToString();
		Debug.Log("NimbleBridge stand-in: mail to " + account.email + ": your DrateDor code is " + account.code);
	}

	public void RegisterEmail(string email, string dob, string languageCode, string countryCode, RequestCallback callback)
	{
		NimbleBridgeRuntime.Later(() =>
		{
			Account account;
			DateTime birth;
			if (string.IsNullOrEmpty(email) || !email.Contains("@"))
				callback(null, Fail(400, "Invalid email format."));
			else if (!DateTime.TryParse(dob, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out birth))
				callback(null, Fail(400, "Invalid date format."));
			else if (!NimbleBridge_AgeCompliance.isBirthdateCOPPACompliant(birth))
				callback(null, Fail(403, "USER_UNDERAGE"));
			else if (accounts.TryGetValue(email, out account))
				callback(null, Fail(409, account.verified ? "REQUIRE_PASSWORD_OR_CODE" : "REQUIRE_CODE"));
			else
			{
				account = new Account { email = email };
				accounts[email] = account;
				SendCode(account);
				state = State.AWAITING_CODE;
				callback(Data(account), NimbleBridge_Error.None());
			}
		});
	}

	public void LoginWithCode(string email, string code, RequestCallback callback)
	{
		NimbleBridgeRuntime.Later(() =>
		{
			Account account;
			if (string.IsNullOrEmpty(email) || !email.Contains("@"))
				callback(null, Fail(400, "Invalid email format."));
			else if (!accounts.TryGetValue(email, out account) || account.code == null || account.code != code)
				callback(null, Fail(401, "INVALID_CODE"));
			else
			{
				account.verified = true;
				account.code = null;
				state = State.LOGGED_IN;
				NimbleBridgeRuntime.World.Nexus.LogIn(Authenticator, account.email);
				callback(Data(account), NimbleBridge_Error.None());
			}
		});
	}

	public void LoginWithPassword(string email, string password, RequestCallback callback)
	{
		NimbleBridgeRuntime.Later(() =>
		{
			Account account;
			if (string.IsNullOrEmpty(email) || !email.Contains("@"))
				callback(null, Fail(400, "Invalid email format."));
			else if (!accounts.TryGetValue(email, out account) || account.password == null || account.password != password)
				callback(null, Fail(401, "code is invalid"));
			else
			{
				state = State.LOGGED_IN;
				NimbleBridgeRuntime.World.Nexus.LogIn(Authenticator, account.email);
				callback(Data(account), NimbleBridge_Error.None());
			}
		});
	}

	public void ResendRegistrationCode(string email, RequestCallback callback)
	{
		NimbleBridgeRuntime.Later(() =>
		{
			Account account;
			if (!accounts.TryGetValue(email ?? "", out account))
				callback(null, Fail(404, "INVALID_EMAIL_ADDRESS"));
			else
			{
				SendCode(account);
				callback(Data(account), NimbleBridge_Error.None());
			}
		});
	}

	public void Logout()
	{
		state = State.LOGGED_OUT;
		NimbleBridgeRuntime.World.Nexus.LogOut(Authenticator);
	}
}
