/*
 * Sits between the framework and the Nimble platform services. SetupIdentity must run first: it
 * builds the service wrappers, registers the four databases in CarrotDataCore under the name
 * constants, wires the chat and conflict signals and attaches the debug panels, and the database
 * getters, the presence handler and the cheats all rely on that. OnConnectSetup then waits for
 * Nimble to report ready, caches the persona in IxlaRiaUser and dispatches NimbleNexusReadySignal.
 * Most platform work goes through StartNimbleCommand, which runs a Carrot command and hands the
 * finished command to an optional callback. Presence updates, real or faked by the cheats, flow
 * through OnPresenceStatus into friend records, the cached friend information and signals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Carrot;
using NimbleCommands;
using UnityEngine;

namespace IxlaRia
{
	/// <summary>
	/// The framework's hold on the Nimble services: it makes the service wrappers and the databases
	/// when the identity is set up, runs Nimble commands, relays presence to the friend records and
	/// keeps the debug displays of the Carrot log system. One per launched context; Instance is the
	/// latest.
	/// </summary>
	public class IxlaRiaWrapper
	{
		/// <summary>
		/// Keys under which SetupIdentity registers the databases in CarrotDataCore and the
		/// Get...Database methods look them up again; both sides must use the same constant.
		/// </summary>
		public const string FriendsDatabaseName = "Friends";
		public const string InvitationsDatabaseName = "Invitations";
		public const string InboxDatabaseName = "Inbox";
		public const string ChatDatabaseName = "Chat";

		/// <summary>
		/// Debug text panels created and attached in SetupIdentity; the Cheat_Update... methods
		/// overwrite their whole text, and they stay null until SetupIdentity has run.
		/// </summary>
		private CarrotSimpleTextLog UserDisplay;
		private CarrotSimpleTextLog FriendsDisplay;
		private CarrotSimpleTextLog InvitationsDisplay;
		private CarrotSimpleTextLog InboxDisplay;
		private NimbleDrateDorWrapper NimbleDrateDor;
		/// <summary>
		/// Non-null once OnConnectSetup has subscribed, which is what keeps a second call from
		/// adding another listener.
		/// </summary>
		private NimbleBridge_NexusService.StatusUpdateListener NexusStatusListener;
		/// <summary>
		/// Set by IdentityPersonaReportConflictSignal when Nimble reports a persona conflict; it
		/// stays null until then.
		/// </summary>
		private PersonaConflictResolverWrapper ConflictResolver;
		/// <summary>
		/// Running counters for the cheat data; they only grow, so fake persona ids and inbox
		/// message ids stay distinct across calls.
		/// </summary>
		private int FakeFriendCount;
		private int FakeInboxMessageCount;

		/// <summary>
		/// The most recently constructed wrapper wins, because the constructor overwrites this
		/// every time.
		/// </summary>
		public static IxlaRiaWrapper Instance { get; private set; }

		public IxlaRiaWrapper()
		{
			Instance = this;
			ServiceStatus = new IxlaRiaServiceStatus();
			FriendsCachedInformation = new FriendsCachedInformation();
		}

		[Inject]
		public IxlaRiaUser IxlaRiaUser { get; set; }

		[Inject]
		public IIxlaRiaConfig IxlaRiaConfig { get; set; }

		[Inject]
		public UserPresenceMap UserPresenceMap { get; set; }

		[Inject]
		public NimbleNexusReadySignal NimbleNexusReadySignal { get; set; }

		[Inject]
		public OnChatMessageReceivedSignal OnChatMessageReceivedSignal { get; set; }

		[Inject]
		public OnSentDirectChatMessageSignal OnSentDirectChatMessageSignal { get; set; }

		[Inject]
		public IdentityPersonaReportConflictSignal IdentityPersonaReportConflictSignal { get; set; }

		public IxlaRiaInterface ixlaRiaInterface { get; private set; }
		public IxlaRiaServiceStatus ServiceStatus { get; private set; }
		public FriendsCachedInformation FriendsCachedInformation { get; private set; }
		public NimbleNexusWrapper NimbleNexus { get; private set; }
		public NimbleFriendsWrapper NimbleFriends { get; private set; }
		public NimblePresenceWrapper NimblePresence { get; private set; }
		public NimbleFacebookWrapper NimbleFacebook { get; private set; }
		public NimbleInboxWrapper NimbleInbox { get; private set; }
		public NimbleMessagingServiceWrapper NimbleMessagingServiceWrapper { get; private set; }
		public NimbleNetwork NimbleNetworkWrapper { get; private set; }
		public NimbleGoogleServiceWrapper NimbleGoogleServiceWrapper { get; private set; }

		/// <summary>
		/// The connection gate run last, which the network-unavailable screen runs again.
		/// </summary>
		public SocialNetworkConnectionGateResponse LastConnectionGateResponse { get; set; }

		/// <summary>
		/// True only while a reported conflict still has a usable resolver.
		/// </summary>
		public bool HasConflictedIds
		{
			get { return ConflictResolver != null && !ConflictResolver.IsInvalid; }
		}

		#region Setup
		/// <summary>
		/// Makes the Nimble service wrappers, the databases and the debug displays for the interface
		/// that launched the framework.
		/// </summary>
		public void SetupIdentity(IxlaRiaInterface ixlaRiaInterface)
		{
			// Assigned before the Facebook wrapper is built, so HandleFBStateChange, which
			// dispatches through this interface, finds it set whenever the wrapper calls it.
			this.ixlaRiaInterface = ixlaRiaInterface;
			NimbleNexus = new NimbleNexusWrapper();
			NimbleFriends = new NimbleFriendsWrapper();
			NimblePresence = new NimblePresenceWrapper();
			NimbleFacebook = new NimbleFacebookWrapper(HandleFBStateChange);
			NimbleInbox = new NimbleInboxWrapper();
			NimbleMessagingServiceWrapper = new NimbleMessagingServiceWrapper();
			NimbleNetworkWrapper = new NimbleNetworkWrapper();
			NimbleGoogleServiceWrapper = new NimbleGoogleServiceWrapper();
			NimbleDrateDor = new NimbleDrateDorWrapper();

			CarrotDataCore dataCore = CarrotDataCore.Instance;
			// Friends and invitations are both FriendsDatabase instances, told apart only by the
			// name they are registered under.
			dataCore.Add(FriendsDatabaseName, ScriptableObject.CreateInstance<FriendsDatabase>());
			dataCore.Add(InvitationsDatabaseName, ScriptableObject.CreateInstance<FriendsDatabase>());
			dataCore.Add(InboxDatabaseName, ScriptableObject.CreateInstance<InboxDatabase>());
			ChatLogDatabase chatDatabase = ScriptableObject.CreateInstance<ChatLogDatabase>();
			dataCore.Add(ChatDatabaseName, chatDatabase);
			// Received messages are stored whether or not they are flagged old, since isOld is
			// ignored, and sent direct messages go into the same log.
			OnChatMessageReceivedSignal.AddListener((record, isOld) => chatDatabase.Add(record));
			OnSentDirectChatMessageSignal.AddListener(chatDatabase.Add);
			// The lambda captures the interface passed to this call, so unread-count changes are
			// always dispatched through the interface of this setup.
			chatDatabase.UnreadCountChangedSignal.AddListener(log => ixlaRiaInterface.DispatchSignalWithValue<OnChatUnreadMessageCountChangedSignal, ChatLog>(log));
			IdentityPersonaReportConflictSignal.AddListener(resolver => ConflictResolver = resolver);

			UserDisplay = CreateDisplay("IxlaRia User");
			FriendsDisplay = CreateDisplay("IxlaRia Friends");
			InvitationsDisplay = CreateDisplay("IxlaRia Invitations");
			InboxDisplay = CreateDisplay("IxlaRia Inbox");
			IxlaRiaLog.Log("=> IxlaRia identity component set up");
		}

		private static CarrotSimpleTextLog CreateDisplay(string name)
		{
			CarrotSimpleTextLog display = new CarrotSimpleTextLog(name);
			display.Attach();
			return display;
		}

		/// <summary>
		/// Called once Nimble is asked to connect: when the identity service reports ready, the
		/// persona is fetched and cached, and NimbleNexusReadySignal is dispatched.
		/// </summary>
		public void OnConnectSetup()
		{
			// Only the first call subscribes; every later call returns at once.
			if (NexusStatusListener != null)
			{
				return;
			}
			// The listener runs on every status update. Each update that finds Nimble ready
			// fetches the persona again, and dispatches the ready signal again once that fetch
			// succeeds.
			NexusStatusListener = NimbleNexus.AddStatusUpdateListener(statusInfo =>
			{
				if (NimbleNexus.IsReady)
				{
					RequestPersona(NimbleNexusReadySignal.Dispatch);
				}
			});
		}

		/// <summary>
		/// Runs a Nimble command; the callback (if any) gets the command when it is done.
		/// </summary>
		public void StartNimbleCommand(string key, Carrot.Command command, Action<Carrot.Command> callback)
		{
			// The command must be non-null, because its type name is read before it starts.
			IxlaRiaLog.Log("=> NimbleCommand " + key + ": " + command.GetType().Name);
			command.Start(done =>
			{
				// A failed command is only logged. The callback below still runs for it, so
				// callers must check IsSuccess themselves.
				if (!done.IsSuccess)
				{
					IxlaRiaLog.LogWarning("=> NimbleCommand " + key + " ended: " + done.Status);
				}
				if (callback != null)
				{
					callback(done);
				}
			});
		}
		#endregion

		#region Databases
		public FriendsDatabase GetFriendsDatabase()
		{
			return CarrotDataCore.Instance.Find<FriendsDatabase>(FriendsDatabaseName);
		}

		public FriendsDatabase GetInvitationsDatabase()
		{
			return CarrotDataCore.Instance.Find<FriendsDatabase>(InvitationsDatabaseName);
		}

		public InboxDatabase GetInboxDatabase()
		{
			return CarrotDataCore.Instance.Find<InboxDatabase>(InboxDatabaseName);
		}

		public ChatLogDatabase GetChatDatabase()
		{
			return CarrotDataCore.Instance.Find<ChatLogDatabase>(ChatDatabaseName);
		}
		#endregion

		#region Identity
		/// <summary>
		/// Fetches the player's persona and caches its id and name in IxlaRiaUser.
		/// </summary>
		public void RequestPersona(Action onPersona = null)
		{
			NimbleNexus.RequestPersona((persona, error) =>
			{
				// On failure the cached persona is left as it was and onPersona is not called, so
				// NimbleNexusReadySignal is not dispatched for that update.
				if (persona == null || !error.IsSuccess())
				{
					IxlaRiaLog.LogError("=> Nimble persona request failed: " + IxlaRiaUtilities.BridgeErrorToString(error));
					return;
				}
				IxlaRiaUser.PersonaID = persona.personaId;
				IxlaRiaUser.DisplayName = persona.displayName;
				IxlaRiaLog.Log("=> Nimble persona: " + persona.personaId + " (" + persona.displayName + ")");
				// This refreshes the debug panel, so SetupIdentity must have run before any
				// persona arrives.
				Cheat_UpdateUserDisplay();
				if (onPersona != null)
				{
					onPersona();
				}
			});
		}

		/// <summary>
		/// Keeps the persona picked in a conflict Nimble reported, and caches it as the player's.
		/// </summary>
		public void ResolveConflict(string personaId)
		{
			// Without a reported conflict, or once the resolver is invalid, nothing happens.
			if (ConflictResolver != null && !ConflictResolver.IsInvalid)
			{
				ConflictResolver.ResolveConflict(personaId);
				// The persona is fetched again so that IxlaRiaUser holds the one that was kept.
				RequestPersona();
			}
		}

		public void RequestPersonaForPersonaIds(HashSet<string> personaIds, NimbleBridge_NexusService.PersonasCallback callback)
		{
			NimbleNexus.RequestPersonaForPersonaIds(personaIds, callback);
		}

		public bool IsPersonaAvailable()
		{
			// The null check makes this return false instead of throwing before SetupIdentity has
			// built the wrappers.
			return NimbleNexus != null && NimbleNexus.GetPersona() != null;
		}

		/// <summary>
		/// Nimble gives a new persona a name of a fixed length; any other length was chosen by the player.
		/// </summary>
		public bool HasPersonaNameBeenSetByUser()
		{
			// With a configured length of 16, "Player4567890123" counts as Nimble's name and "Bob"
			// as the player's. A player's own 16-character name also counts as Nimble's, and a
			// null or empty name never counts as the player's.
			string name = NimbleNexus.GetDisplayName();
			return !string.IsNullOrEmpty(name) && name.Length != IxlaRiaConfig.GetInt(GeneralConfigKey.NimbleDisplayNameDefaultLength);
		}

		public bool IsAuthenticatedByGameCenter()
		{
			// True when Game Center is among the authenticators that Nimble lists as logged in at
			// this moment.
			return NimbleNexus.GetLoggedInAuthenticators().Contains(GlobalValues.AUTHENTICATOR_IOS_GAME_CENTER);
		}

		public bool IsAuthenticatedByGooglePlay()
		{
			return NimbleNexus.GetLoggedInAuthenticators().Contains(GlobalValues.AUTHENTICATOR_GOOGLE);
		}

		public void HasPlayerLoggedIntoGameCenter(Action<Carrot.Command> callback)
		{
			// The answer is carried by the finished command that is handed to the callback.
			StartNimbleCommand("IsLoggedIntoGameCenter", new NimbleCommand_IsLoggedIntoGameCenter(), callback);
		}

		public void HasPlayerLoggedIntoGoogle(Action<Carrot.Command> callback)
		{
			StartNimbleCommand("IsLoggedIntoGoogle", new NimbleCommand_IsLoggedIntoGoogle(), callback);
		}

		/// <summary>
		/// No pictures of personas are cached in this run, so there is none to give.
		/// </summary>
		public Sprite GetImageForPersonaID(string personaID)
		{
			return null;
		}
		#endregion

		#region Presence
		public void ConnectToPresenceService(Action<Carrot.Command> callback)
		{
			StartNimbleCommand("ConnectToPresenceService", new NimbleCommand_ConnectToPresenceService(), callback);
		}

		public void ReconnectToPresenceService(Action<Carrot.Command> callback)
		{
			StartNimbleCommand("ReconnectToPresenceService", new NimbleCommand_ReconnectToPresenceService(), callback);
		}

		public void ReSubscribeToFriendsPresence(Action<Carrot.Command> callback)
		{
			StartNimbleCommand("ReSubscribeToFriendsPresence", new NimbleCommand_ReSubscribeToFriendsPresence(), callback);
		}

		public void BroadcastPlayerPresence(string presenceMessage, Action<Carrot.Command> callback = null)
		{
			StartNimbleCommand("BroadcastPlayerPresence", new NimbleCommand_BroadcastPlayerPresence(presenceMessage), callback);
		}

		/// <summary>
		/// Routes presence updates of the subscribed personas to their friend records.
		/// </summary>
		public void SetPresenceStatusCallbacks()
		{
			// The three handlers are registered together. Only status updates change state; errors
			// and disconnections are just logged.
			NimblePresence.SetPresenceStatusCallback(OnPresenceStatus, OnPresenceError, OnPresenceDisconnected);
		}

		public void PresenceAddCustomDefinition(UserPresence presence)
		{
			UserPresenceMap.Add(presence);
		}

		private void OnPresenceStatus(string personaId, string presenceJson)
		{
			// The JSON carries the state id, the COPPA flag and the IxlaRia version, which are the
			// same fields FakePresence writes.
			UserPresenceMessage message = UserPresenceMessage.Deserialize(presenceJson);
			PresenceLog.Log(personaId + " is " + message.State);
			FriendRecord friend = GetFriendsDatabase().GetRecordForPersonaId(personaId);
			// An update for a persona that is not in the friends database changes nothing: no
			// cache entry is written and no signal is sent.
			if (friend == null)
			{
				return;
			}
			// The record fields are set first, then the cache entry, then the cache signal, the
			// record's own signal and the global presence signal, so every listener sees the new
			// values.
			friend.PresenceStatus = UserPresenceMap.Find(message.State);
			friend.IxlaRiaVersion = message.IxlaRiaVersion;
			// Each update replaces this persona's cached entry.
			FriendsCachedInformation.InfoMap[personaId] = new FriendCachedInformation(message.IsCoppaCompliant);
			ixlaRiaInterface.DispatchSignalWithValues<SocialFriendInfoCacheChangedSignal, string, FriendCachedInformation>(personaId, FriendsCachedInformation.InfoMap[personaId]);
			friend.GetFriendPresenceUpdatedSignal().Dispatch(friend);
			ixlaRiaInterface.DispatchSignalWithValue<FriendPresenceUpdatedSignal, FriendRecord>(friend);
		}

		private void OnPresenceError(NimbleBridge_Error error, string data)
		{
			PresenceLog.Log("Presence error " + IxlaRiaUtilities.BridgeErrorToString(error) + " for " + data);
		}

		private void OnPresenceDisconnected(NimbleBridge_MessagingService.DisconnectionReason reason)
		{
			PresenceLog.Log("Presence disconnected: " + reason);
		}
		#endregion

		#region Friends
		public void ReconnectToFriendNotificationsService(Action<Carrot.Command> callback)
		{
			StartNimbleCommand("ReconnectToFriendNotificationsService", new NimbleCommand_ReconnectToFriendNotificationsService(), callback);
		}
		#endregion

		#region Facebook
		public void LoginToFacebook()
		{
			StartNimbleCommand("FacebookLogin", new NimbleCommand_Facebook_Login(), null);
		}

		public void LogoutOfFacebook()
		{
			StartNimbleCommand("FacebookLogout", new NimbleCommand_Facebook_Logout(), null);
		}

		public bool IsFacebookLoggedIn()
		{
			return NimbleFacebook.GetState() == NimbleBridge_Facebook2.State.LoggedIn;
		}

		public void RequestFacebookUserInfo(Action<Carrot.Command> callback)
		{
			StartNimbleCommand("FacebookRequestUserInfo", new NimbleCommand_Facebook_RequestUserInfo(), callback);
		}

		public void RequestFacebookFriendsInfo(Action<Carrot.Command> callback)
		{
			StartNimbleCommand("FacebookRequestFriendsInfo", new NimbleCommand_Facebook_RequestFriendsInfo(), callback);
		}

		/// <summary>
		/// A linked Facebook account has its user and friends fetched; without one, what was fetched
		/// before is dropped.
		/// </summary>
		public void HandleFBStateChange(NimbleBridge_Facebook2.State state)
		{
			if (state == NimbleBridge_Facebook2.State.LoggedIn)
			{
				// Any state other than LoggedIn, not only a logout, drops the fetched Facebook
				// data.
				ixlaRiaInterface.DispatchSignal<StartFetchFacebookInfoSignal>();
			}
			else
			{
				ixlaRiaInterface.DispatchSignal<InvalidateFacebookInfoSignal>();
			}
		}
		#endregion

		#region DrateDor
		public void RegisterDrateDor(string email, string dob, string languageCode, string countryCode, NimbleBridge_NexusDrateDorService.RequestCallback callback)
		{
			NimbleDrateDor.RegisterUser(email, dob, languageCode, countryCode, callback);
		}

		public void LoginToDrateDorWithCode(string email, string code, NimbleBridge_NexusDrateDorService.RequestCallback callback)
		{
			NimbleDrateDor.LoginUserWithCode(email, code, callback);
		}

		public void LoginToDrateDor(string email, string password, NimbleBridge_NexusDrateDorService.RequestCallback callback)
		{
			NimbleDrateDor.LoginUserWithPassword(email, password, callback);
		}

		public void ResendUserRegistrationCode(string email, NimbleBridge_NexusDrateDorService.RequestCallback callback)
		{
			NimbleDrateDor.ResendUserRegistrationCode(email, callback);
		}

		public NimbleBridge_NexusDrateDorService.State GetDrateDorLoginState()
		{
			// Logs the state on every call; IsDrateDorLoggedIn asks the same service without
			// logging.
			NimbleBridge_NexusDrateDorService.State state = NimbleDrateDor.GetLoginState();
			IxlaRiaLog.Log("=> DrateDor login state: " + state);
			return state;
		}

		public void LogoutOfDrateDor()
		{
			NimbleDrateDor.Logout();
		}

		public bool IsDrateDorLoggedIn()
		{
			return NimbleDrateDor.GetLoginState() == NimbleBridge_NexusDrateDorService.State.LOGGED_IN;
		}

		/// <summary>
		/// Opens the DrateDor login unless the player is already logged in.
		/// </summary>
		public void InitiateDrateDorLoginFlow()
		{
			if (IsDrateDorLoggedIn())
			{
				IxlaRiaLog.Log("=> DrateDor already logged in");
				return;
			}
			ixlaRiaInterface.DispatchSignal<OpenDrateDorLoginViewSignal>();
		}
		#endregion

		#region Cheats
		public void Cheat_UpdateUserDisplay()
		{
			UserDisplay.Text = "Persona: " + IxlaRiaUser.PersonaID + "\nName: " + IxlaRiaUser.DisplayName
				+ "\nCOPPA compliant: " + IxlaRiaUser.IsCoppaCompliant + "\nPresence: " + IxlaRiaUser.PlayerPresence.StatusID;
		}

		public void Cheat_UpdateFriendsDisplay()
		{
			// Rebuilds the whole panel from the database, one friend per line.
			FriendsDisplay.Text = string.Join("\n", GetFriendsDatabase().FriendRecords.Select(friend => friend.ToString()).ToArray());
		}

		public void Cheat_UpdateInvitationsDisplay()
		{
			InvitationsDisplay.Text = string.Join("\n", GetInvitationsDatabase().FriendRecords.Select(invite => invite.ToString()).ToArray());
		}

		public void Cheat_UpdateInboxJsonDisplay()
		{
			InboxDisplay.Text = string.Join("\n", GetInboxDatabase().InboxRecords.Select(record => record.MessageId + ": " + JsonUtility.ToJson(record.Content)).ToArray());
		}

		public void Cheat_DisplayCachedPersona()
		{
			Cheat_UpdateUserDisplay();
			IxlaRiaLog.Log("=> Cached persona: " + IxlaRiaUser.PersonaID + " (" + IxlaRiaUser.DisplayName + ")");
		}

		public void Cheat_DisplayIdentityInfo()
		{
			IxlaRiaLog.Log("=> Identity: persona " + IxlaRiaUser.PersonaID + ", authenticators: " + string.Join(", ", NimbleNexus.GetLoggedInAuthenticators().ToArray())
				+ ", name set by player: " + HasPersonaNameBeenSetByUser() + ", conflicts: " + HasConflictedIds);
		}

		/// <summary>
		/// Gives the persona back a name of the kind Nimble makes, so the player is asked for one again.
		/// </summary>
		public void Cheat_ResetPersonaName()
		{
			// A null persona id is treated as empty, which gives the name "Player".
			string personaId = IxlaRiaUser.PersonaID ?? string.Empty;
			// Keeps at most the last 10 characters of the id. Id "1234567890123" gives
			// "Player4567890123" (16 characters); id "12345" starts at index 0 and gives
			// "Player12345".
			string defaultName = "Player" + personaId.Substring(Math.Max(0, personaId.Length - 10));
			NimbleNexus.SetDisplayName(defaultName, (name, error) =>
			{
				// The cached name takes whatever the callback returns, whatever the error.
				IxlaRiaUser.DisplayName = name;
				IxlaRiaLog.Log("=> Persona name reset to " + name + " " + IxlaRiaUtilities.BridgeErrorToString(error));
			});
		}

		public void Cheat_BroadcastStatus(string statusId)
		{
			BroadcastPlayerPresence(IxlaRiaUser.BuildUserPresenceMessage(statusId));
		}

		public void Cheat_ReconnectToNimblePresenceService()
		{
			ReconnectToPresenceService(command => IxlaRiaLog.Log("=> Presence reconnect: " + command.Status));
		}

		public void Cheat_ConnectToFriendsNotificationService(NimbleBridge_FriendsNotificationService.NotificationCallback notificationCallback)
		{
			// The callback is set before connecting so that the first notifications reach it.
			NimbleFriends.SetNotificationCallback(notificationCallback);
			StartNimbleCommand("ConnectToFriendNotificationsService", new NimbleCommand_ConnectToFriendNotificationsService(), null);
		}

		public void Cheat_FetchInvitations()
		{
			StartNimbleCommand("UpdateInvitationsDatabase", new NimbleCommand_UpdateInvitationsDatabase(), null);
		}

		/// <summary>
		/// Fetches the friends list and shows the page asked for, online friends first.
		/// </summary>
		public void Cheat_FetchFriendsListSortedByPresence(int startIndex, int count)
		{
			StartNimbleCommand("FetchFriendsAndSubscribeToPresence", new NimbleCommand_FetchFriendsAndSubscribeToPresence(), command =>
			{
				// Runs even if the fetch failed, showing what the database already holds.
				// OrderByDescending puts online friends (true) first and, being stable, keeps
				// database order within each group; startIndex 10 with count 5 shows items 11 to
				// 15.
				FriendsDisplay.Text = string.Join("\n", GetFriendsDatabase().FriendRecords.OrderByDescending(friend => friend.PresenceStatus.IsOnline)
					.Skip(startIndex).Take(count).Select(friend => friend.ToString()).ToArray());
			});
		}

		/// <summary>
		/// Adds made-up friends named after the configured prefix, with the presence given (none when empty).
		/// </summary>
		public void CreateFakeFriends(int count, bool isCoppaCompliant, bool isAnonymous, string name = "", string presenceStatus = "")
		{
			FriendsDatabase friendsDatabase = GetFriendsDatabase();
			for (int i = 0; i < count; i++)
			{
				// The counter is raised before it is used. With no earlier fakes and count 2, the
				// ids end in 1 and 2, and the next call starts at 3. A non-empty name is shared by
				// every friend created in the call.
				FakeFriendCount++;
				string personaId = IxlaRiaConfig.Get(GeneralConfigKey.FakeFriendNamePrefix) + FakeFriendCount;
				FriendRecord friend = new FriendRecord(personaId, string.IsNullOrEmpty(name) ? personaId : name);
				if (!isAnonymous)
				{
					friend.SetNonAnonymousFriend();
				}
				// Added before the presence is faked, because OnPresenceStatus ignores personas
				// that are not in the database.
				friendsDatabase.Add(friend);
				if (!string.IsNullOrEmpty(presenceStatus))
				{
					OnPresenceStatus(personaId, FakePresence(presenceStatus, isCoppaCompliant));
				}
				else
				{
					// Without a presence only the cache entry is written, and no presence signals
					// are dispatched.
					FriendsCachedInformation.InfoMap[personaId] = new FriendCachedInformation(isCoppaCompliant);
				}
			}
			Cheat_UpdateFriendsDisplay();
		}

		public void Cheat_ClearFriends()
		{
			GetFriendsDatabase().Clear();
			Cheat_UpdateFriendsDisplay();
		}

		public void Cheat_FakePresenceOnline(string personaId)
		{
			OnPresenceStatus(personaId, FakePresence(UserPresenceStandardStatusID.Online, true));
		}

		public void Cheat_FakePresenceOffline(string personaId)
		{
			OnPresenceStatus(personaId, FakePresence(UserPresenceStandardStatusID.Offline, true));
		}

		public void Cheat_FakePresenceBusy(string personaId)
		{
			OnPresenceStatus(personaId, FakePresence(UserPresenceStandardStatusID.Busy, true));
		}

		/// <summary>
		/// Gives an under-age friend of that id (added if missing) the presence given.
		/// </summary>
		public void Cheat_FakeUnderAgePresence(string personaId, string presenceStatus)
		{
			// The record is added first so that OnPresenceStatus finds the persona; its COPPA flag
			// is false.
			GetFriendsDatabase().Add(new FriendRecord(personaId, personaId));
			OnPresenceStatus(personaId, FakePresence(presenceStatus, false));
		}

		private static string FakePresence(string statusId, bool isCoppaCompliant)
		{
			Dictionary<string, object> dataMap = new Dictionary<string, object>();
			// Written in the message format OnPresenceStatus reads, so fake presence runs through
			// the same path as real presence.
			dataMap[UserPresenceMessageID.STATE] = statusId;
			dataMap[UserPresenceMessageID.ISCOPPACOMPLIANT] = isCoppaCompliant;
			dataMap[UserPresenceMessageID.IXLARIAVERSION] = AntConfig.CurrentVersion.ToString();
			return new UserPresenceMessage(dataMap).Serialize();
		}

		/// <summary>
		/// Adds made-up inbox messages of the given format with one action (when an action type is given).
		/// </summary>
		public void Cheat_CreateFakeInboxMessages(int count, string format, string actionType, string actionLabel, string actionData,
			string claimTitle = "", string claimCategory = "", string claimImage = "")
		{
			for (int i = 0; i < count; i++)
			{
				// Shared with Cheat_CreateMalformedInboxMessages, so ids "debug-N" never repeat
				// across either cheat.
				FakeInboxMessageCount++;
				InboxMessageContent content = new InboxMessageContent();
				content.Format = format;
				// For the third fake with format "card" and category "gift", the title is "Message
				// 3" and the body is "card message 3 (gift)". A claim title replaces the title.
				content.Text.Fields = new[]
				{
					new InboxSubField(InboxMessageFields.TextFieldTitle, string.IsNullOrEmpty(claimTitle) ? "Message " + FakeInboxMessageCount : claimTitle),
					new InboxSubField(InboxMessageFields.TextFieldBody, format + " message " + FakeInboxMessageCount + (string.IsNullOrEmpty(claimCategory) ? string.Empty : " (" + claimCategory + ")"))
				};
				if (!string.IsNullOrEmpty(claimImage))
				{
					content.Images.Fields = new[] { new InboxSubField("image", claimImage) };
				}
				// No action type gives an empty action array rather than null.
				content.Actions = string.IsNullOrEmpty(actionType) ? new InboxAction[0] : new[] { new InboxAction(actionType, actionLabel, actionData) };
				GetInboxDatabase().Add(new InboxRecord("debug-" + FakeInboxMessageCount, JsonUtility.ToJson(content), true));
			}
			Cheat_UpdateInboxJsonDisplay();
		}

		/// <summary>
		/// Adds inbox messages whose content is no well-formed message (no format, text or actions).
		/// </summary>
		public void Cheat_CreateMalformedInboxMessages(int count)
		{
			for (int i = 0; i < count; i++)
			{
				FakeInboxMessageCount++;
				// Only a template id is stored, so the content has none of the format, text or
				// actions that the other cheat writes.
				GetInboxDatabase().Add(new InboxRecord("debug-" + FakeInboxMessageCount, "{\"TemplateId\":\"malformed\"}", true));
			}
			Cheat_UpdateInboxJsonDisplay();
		}

		public void Cheat_RemoveFirstInboxMessage()
		{
			InboxDatabase inbox = GetInboxDatabase();
			// An empty inbox is left alone, though the panel is still refreshed.
			if (inbox.InboxRecords.Count > 0)
			{
				inbox.Remove(inbox.InboxRecords[0]);
			}
			Cheat_UpdateInboxJsonDisplay();
		}
		#endregion
	}
}
