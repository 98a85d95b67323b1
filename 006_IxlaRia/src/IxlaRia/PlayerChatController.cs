/*
 * Opens and feeds a one-to-one chat screen and a profile screen for a friend. ShowPlayerChatView
 * drops listeners tied to the previous friend and loads the chat view if none is open. It then
 * subscribes to the friend's presence updates and per-persona message signal and replays the
 * stored log. Every message, replayed or live, passes through OnMessageReceived, which builds a
 * message view and lets the chat view trim, sort and scroll. Close callbacks reset the matching
 * view reference so the next call loads a fresh view.
 */
using System;
using UnityEngine;

namespace IxlaRia
{
	public class PlayerChatController
	{
		[Inject]
		public IScreenLoader ScreenLoader { get; set; }

		[Inject]
		public ILocalizer Localizer { get; set; }

		[Inject]
		public NimbleService_ChatService ChatService { get; set; }

		[Inject]
		public FriendRemoveScreenShowSignal FriendRemoveScreenShowSignal { get; set; }

		[Inject]
		public ChallengeShowScreenSignal ChallengeShowScreenSignal { get; set; }

		[Inject]
		public global::IxlaRia.ChannelMessageSendSignal ChannelMessageSendSignal { get; set; }

		private ChatLogEventAddedSignal MessageReceivedSignal;

		private PlayerChatView PlayerChatView;

		private PlayerProfileView PlayerProfileView;

		private ChatLogDatabase ChatDatabase;

		private FriendsDatabase FriendsDatabase;

		public void ShowPlayerChatView(FriendRecord friendRecord)
		{
			this.CleanupPlayerChat();
			if (this.PlayerChatView == null)
			{
				this.CreatePlayerChatView();
			}
			if (this.PlayerChatView != null)
			{
				this.InitializePlayerChat(friendRecord);
			}
		}

		private void CreatePlayerChatView()
		{
			this.PlayerChatView = (this.ScreenLoader.LoadScreenView<PlayerChatView>(GlobalValues.PLAYER_CHAT_PREFAB));
			if (this.PlayerChatView != null)
			{
				// AddOnce fires for one close only, after which OnPlayerChatClosed drops the
				// reference.
				this.PlayerChatView.OnViewClosedSignal.AddOnce(new Action(this.OnPlayerChatClosed));
			}
		}

		private void CleanupPlayerChat()
		{
			if (this.MessageReceivedSignal != null)
			{
				// A new delegate over the same target and method compares equal, so this removes
				// the listener added in InitializePlayerChat.
				this.MessageReceivedSignal.RemoveListener(new Action<ChatEventRecord>(this.OnMessageReceived));
				this.MessageReceivedSignal = null;
			}
			if (null != this.PlayerChatView)
			{
				this.PlayerChatView.FriendRecord.GetFriendPresenceUpdatedSignal().RemoveListener(new Action<FriendRecord>(this.OnPresenceUpdated));
				this.PlayerChatView.ClearAllMessages();
			}
		}

		private void InitializePlayerChat(FriendRecord friendRecord)
		{
			this.PlayerChatView.FriendRecord = friendRecord;
			this.PlayerChatView.FriendRecord.GetFriendPresenceUpdatedSignal().AddListener(new Action<FriendRecord>(this.OnPresenceUpdated));
			if (this.ChatDatabase == null)
			{
				// Looked up on first use and cached; if it stays null, no message signal is
				// subscribed and no history is shown.
				this.ChatDatabase = SingletonMonoBehaviour<CarrotDataCore>.Instance.Find<ChatLogDatabase>("Chat");
			}
			if (this.ChatDatabase != null)
			{
				this.MessageReceivedSignal = this.ChatDatabase.GetEventAddedSignal(friendRecord.PersonaId);
				this.MessageReceivedSignal.AddListener(new Action<ChatEventRecord>(this.OnMessageReceived));
				ChatLog chatLogForPersonaId = this.ChatDatabase.GetChatLogForPersonaId(friendRecord.PersonaId);
				// Each replayed entry also triggers trimming, sorting and scrolling in the view.
				for (int i = 0; i < chatLogForPersonaId.Log.Count; i++)
				{
					this.OnMessageReceived(chatLogForPersonaId.Log[i]);
				}
			}
		}

		private void OnPresenceUpdated(FriendRecord friend)
		{
			this.PlayerChatView.SetStatusText(this.Localizer.GetLocalizedStringSafe(friend.PresenceStatus.LocalizedStatusMessage));
			this.PlayerChatView.SetOfflineMode(!friend.PresenceStatus.IsOnline);
			this.PlayerChatView.UpdateChallengeButton(friend.PresenceStatus.Challengeable);
		}

		private void OnMessageReceived(ChatEventRecord message)
		{
			string text = string.Empty;
			if (this.FriendsDatabase == null)
			{
				this.FriendsDatabase = SingletonMonoBehaviour<CarrotDataCore>.Instance.Find<FriendsDatabase>("Friends");
			}
			if (this.FriendsDatabase != null)
			{
				text = this.FriendsDatabase.GetDisplayNameForPersonaId(message.PersonaId);
			}
			TextMessageView textMessageView = null;
			// Incoming system events use the system prefab, and incoming direct events use the
			// friend prefab with the sender's name. Any other incoming type gets no message view,
			// and every non-incoming event uses the player prefab.
			if (message.EventDir == ChatEventRecord.ChatEventDirection.Incoming)
			{
				if (message.EventType == ChatEventRecord.ChatEventType.SystemChatEvent)
				{
					textMessageView = this.CreateTextMessage(GlobalValues.CHAT_MESSAGE_SYSTEM_PREFAB);
				}
				else if (message.EventType == ChatEventRecord.ChatEventType.DirectChatEvent)
				{
					textMessageView = this.CreateTextMessage(GlobalValues.CHAT_MESSAGE_FRIEND_PREFAB);
					textMessageView.SetName(text);
				}
			}
			else
			{
				textMessageView = this.CreateTextMessage(GlobalValues.CHAT_MESSAGE_PLAYER_PREFAB);
			}
			if (textMessageView != null)
			{
				textMessageView.SetMessage(message.Message);
				textMessageView.SetTimeStamp(message.TimeStamp);
			}
			// Called even when no message view was created, so trimming, sorting and the per-type
			// signals still run.
			this.PlayerChatView.MessageAdded(message.EventDir, message.EventType);
			ChatLogDatabase chatLogDatabase = SingletonMonoBehaviour<CarrotDataCore>.Instance.Find<ChatLogDatabase>("Chat");
			// Any non-outgoing message marks all messages for that persona as read while the chat
			// is open.
			if (chatLogDatabase != null && message.EventDir != ChatEventRecord.ChatEventDirection.Outgoing)
			{
				chatLogDatabase.MarkAllMessagesAsRead(message.PersonaId);
			}
		}

		public void OnPlayerChatClosed()
		{
			this.CleanupPlayerChat();
			this.PlayerChatView = null;
		}

		public void SendMessage(FriendRecord friend, string message)
		{
			// With an existing channel, the message goes through the channel signal. Otherwise a
			// friend whose version is at or above the channel minimum gets a channel created and
			// the message queued for it, and older versions get a direct send. A null or malformed
			// version string makes the Version constructor throw.
			if (friend.ChatChannel != null)
			{
				this.ChannelMessageSendSignal.Dispatch(friend, message);
			}
			else if (new Version(friend.IxlaRiaVersion).CompareTo(AntConfig.ChannelSupportMinimumVersion) >= 0)
			{
				this.ChatService.CreateChatChannelWithFriendIfMissing(friend);
				this.QueuePendingMessage(friend, message);
			}
			else
			{
				this.ChatService.SendMessage(friend.PersonaId, message, null);
			}
		}

		private void QueuePendingMessage(FriendRecord friend, string message)
		{
			friend.ChatChannelPendingMessages.AddPendingMessage(friend.PersonaId, message);
		}

		private TextMessageView CreateTextMessage(string prefabPath)
		{
			return this.ScreenLoader.LoadView<TextMessageView>(prefabPath, this.PlayerChatView.MessagesContainer);
		}

		public void ChallengePlayer(FriendRecord friend)
		{
			this.ChallengeShowScreenSignal.Dispatch(friend);
		}

		public void RemoveFriend(FriendRecord friend)
		{
			this.FriendRemoveScreenShowSignal.Dispatch(friend);
		}

		public void ShowProfileMenu(FriendRecord friendRecord)
		{
			// Only one profile view exists at a time: while one is open, further calls do nothing,
			// even for a different friend.
			if (this.PlayerProfileView == null)
			{
				this.PlayerProfileView = (this.ScreenLoader.LoadScreenView<PlayerProfileView>(GlobalValues.PLAYER_PROFILE_PREFAB));
				if (this.PlayerProfileView != null)
				{
					this.PlayerProfileView.OnViewClosedSignal.AddOnce(new Action(this.OnPlayerProfileClosed));
					this.PlayerProfileView.FriendRecord = friendRecord;
				}
			}
		}

		public void OnPlayerProfileClosed()
		{
			this.PlayerProfileView = null;
		}

		public bool IsInChatWith(string personaId)
		{
			// True only while a chat view is open and its friend's persona ID equals the given
			// one.
			return this.PlayerChatView != null && this.PlayerChatView.FriendRecord.PersonaId == personaId;
		}
	}
}
