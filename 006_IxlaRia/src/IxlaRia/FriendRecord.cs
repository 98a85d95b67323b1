using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// A friend (or an invitation) of the local player: their persona, presence and chat channel.
	/// Friends met in the game are anonymous until linked through Facebook.
	/// </summary>
	public class FriendRecord : ICarrotDatabaseElement
	{
		private readonly Signal<FriendRecord> FriendPresenceUpdatedSignal = new Signal<FriendRecord>();
		private bool HistoryFetched;

		public FriendRecord(string personaId, string displayName)
		{
			PersonaId = personaId;
			DisplayName = displayName;
			IsAnonymousFriend = true;
			PresenceStatus = UserPresence.CreateDefault_Offline();
			IxlaRiaVersion = AntConfig.UnknownVersion.ToString();
			ChatChannelPendingMessages = new PendingChatMessages();
		}

		public string PersonaId { get; private set; }

		public string DisplayName { get; set; }

		public string Key
		{
			get { return PersonaId; }
		}

		public UserPresence PresenceStatus { get; set; }

		/// <summary>
		/// The framework version the friend's client reported with its presence.
		/// </summary>
		public string IxlaRiaVersion { get; set; }

		public bool IsAnonymousFriend { get; private set; }

		/// <summary>
		/// As last heard of the friend (the friends' cached information); false when unknown.
		/// </summary>
		public bool IsCoppaCompliant
		{
			get
			{
				FriendCachedInformation info;
				return IxlaRiaWrapper.Instance != null && IxlaRiaWrapper.Instance.FriendsCachedInformation.InfoMap.TryGetValue(PersonaId, out info) && info.IsCoppaCompliant;
			}
		}

		public NimbleBridge_MessagingChannel ChatChannel { get; set; }

		public ChatChannelListener ChannelListernerInstance { get; set; }

		public bool IsConnectedToChatChannel { get; set; }

		/// <summary>
		/// Messages typed before the chat channel with the friend existed.
		/// </summary>
		public PendingChatMessages ChatChannelPendingMessages { get; private set; }

		/// <summary>
		/// True until the channel's history has been fetched once.
		/// </summary>
		public bool ShouldFetchChannelHistory
		{
			get { return !HistoryFetched; }
		}

		public void ChannelHistoryFetched()
		{
			HistoryFetched = true;
		}

		public void SetNonAnonymousFriend()
		{
			IsAnonymousFriend = false;
		}

		/// <summary>
		/// Dispatched with this record each time the friend's presence changes.
		/// </summary>
		public Signal<FriendRecord> GetFriendPresenceUpdatedSignal()
		{
			return FriendPresenceUpdatedSignal;
		}

		public override string ToString()
		{
			return DisplayName + " (" + PersonaId + ", " + PresenceStatus.StatusID + ")";
		}
	}
}
