// Stand-in for the Nimble SDK's messaging service: direct custom messages, chat channels (members,
// subscriptions, history) and chat invitations. In memory for the run: a channel holds what was sent
// to it; a direct message reaches the recipient's listeners if the recipient is this run's persona.
// What the other players send is played by the tests.
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Most calls answer through NimbleBridgeRuntime.Later and are checked against the Nexus persona:
/// channel calls by its membership, service calls by Nexus readiness and a prior successful
/// Connect. Posting to a channel, whether by SendMessage or by the tests, stamps the message
/// through the service's Stamp with a new id, the author and NimbleBridgeRuntime.Now, appends it to
/// the history and hands it to the subscribers. OpenChat puts the opener first, skips members
/// already listed, and queues a chat invitation for the listeners only when connected and the
/// persona is a member. Disconnect and Drop end the connection at once and report the reason later
/// to the listener given to Connect, if any.
/// </summary>
public enum NimbleBridge_MessageType { CHAT_MESSAGE, CUSTOM_MESSAGE, NOTIFICATION_MESSAGE }

public enum NimbleBridge_NotificationType { NULL, USER_JOINED, USER_LEFT, USER_DISCONNECTED }

public abstract class NimbleBridge_MessagingMessage
{
	internal string messageId;
	internal string authorUserId;
	internal long timestamp;

	public abstract NimbleBridge_MessageType GetMessageType();
	public string GetMessageId() { return messageId; }
	public string GetAuthorUserId() { return authorUserId; }
	public long GetTimestamp() { return timestamp; }
}

public class NimbleBridge_ChatMessage : NimbleBridge_MessagingMessage
{
	readonly string text;

	public NimbleBridge_ChatMessage(string text) { this.text = text; }

	public override NimbleBridge_MessageType GetMessageType() { return NimbleBridge_MessageType.CHAT_MESSAGE; }
	public string GetText() { return text; }
}

public class NimbleBridge_CustomMessage : NimbleBridge_MessagingMessage
{
	internal readonly string recipient;
	readonly string customType;
	readonly string payload;

	public NimbleBridge_CustomMessage(string recipientUserId, string customType, string payload)
	{
		recipient = recipientUserId;
		this.customType = customType;
		this.payload = payload;
	}

	public override NimbleBridge_MessageType GetMessageType() { return NimbleBridge_MessageType.CUSTOM_MESSAGE; }
	public string GetCustomType() { return customType; }
	public string GetPayload() { return payload; }
}

public class NimbleBridge_NotificationMessage : NimbleBridge_MessagingMessage
{
	readonly NimbleBridge_NotificationType type;

	internal NimbleBridge_NotificationMessage(NimbleBridge_NotificationType type) { this.type = type; }

	public override NimbleBridge_MessageType GetMessageType() { return NimbleBridge_MessageType.NOTIFICATION_MESSAGE; }
	public NimbleBridge_NotificationType GetNotificationType() { return type; }
}

public interface NimbleBridge_MessagingNotificationListener
{
	void OnConnectionError(NimbleBridge_Error error);
	void OnDisconnect(NimbleBridge_MessagingService.DisconnectionReason reason);
}

public interface NimbleBridge_MessagingChannelListener
{
	void OnMessageReceived(NimbleBridge_MessagingChannel channel, NimbleBridge_MessagingMessage message);
}

public class NimbleBridge_MessagingChannel
{
	public delegate void ResultCallback(NimbleBridge_Error error);
	public delegate void MembersCallback(NimbleBridge_MessagingChannel channel, string[] members, NimbleBridge_Error error);
	public delegate void HistoryCallback(NimbleBridge_MessagingChannel channel, NimbleBridge_MessagingMessage[] messages, NimbleBridge_Error error);
	public delegate void SendCallback(NimbleBridge_MessagingChannel channel, NimbleBridge_MessagingMessage message, NimbleBridge_Error error);

	internal readonly List<string> members = new List<string>();
	readonly List<NimbleBridge_MessagingMessage> history = new List<NimbleBridge_MessagingMessage>();
	readonly List<NimbleBridge_MessagingChannelListener> subscribers = new List<NimbleBridge_MessagingChannelListener>();

	internal NimbleBridge_MessagingChannel(string id) { ChannelId = id; }

	public string ChannelId { get; private set; }

	/// <summary>The channel's name; chats made by InitiateChat have none (their members tell who is in them).</summary>
	public string Name { get; internal set; }

	static string Self { get { return NimbleBridgeRuntime.World.Nexus.PersonaId; } }

	NimbleBridge_Error Membership()
	{
		return members.Contains(Self) ? NimbleBridge_Error.None() : new NimbleBridge_Error(403, "Not a member of channel " + ChannelId, "Messaging");
	}

	public void FetchMembers(MembersCallback callback)
	{
		NimbleBridgeRuntime.Later(() => callback(this, members.ToArray(), NimbleBridge_Error.None()));
	}

	public void Subscribe(ResultCallback callback, NimbleBridge_MessagingChannelListener listener)
	{
		NimbleBridgeRuntime.Later(() =>
		{
			var error = Membership();
			if (error.IsNull() && !subscribers.Contains(listener))
			{
				subscribers.Add(listener);
			}
			callback(error);
		});
	}

	public void Unsubscribe(ResultCallback callback)
	{
		NimbleBridgeRuntime.Later(() =>
		{
			subscribers.Clear();
			callback(NimbleBridge_Error.None());
		});
	}

	public void Leave(ResultCallback callback)
	{
		NimbleBridgeRuntime.Later(() =>
		{
			var error = Membership();
			members.Remove(Self);
			subscribers.Clear();
			callback(error);
		});
	}

	public void FetchMessageHistory(int count, HistoryCallback callback)
	{
		NimbleBridgeRuntime.Later(() => callback(this, history.Skip(Math.Max(0, history.Count - count)).ToArray(), Membership()));
	}

	/// <summary>Adds the message to the channel's history and hands it to every subscriber.</summary>
	public void SendMessage(NimbleBridge_MessagingMessage message, SendCallback callback)
	{
		NimbleBridgeRuntime.Later(() =>
		{
			var error = Membership();
			if (error.IsNull())
			{
				Post(Self, message);
			}
			callback(this, message, error);
		});
	}

	/// <summary>A member's message (the other players' are played by the tests).</summary>
	internal void Post(string authorId, NimbleBridge_MessagingMessage message)
	{
		NimbleBridgeRuntime.World.Messaging.Stamp(message, authorId);
		history.Add(message);
		foreach (var s in subscribers.ToArray())
		{
			s.OnMessageReceived(this, message);
		}
	}
}

public class NimbleBridge_MessagingService
{
	public enum DisconnectionReason { EXPLICIT_DISCONNECT, APP_SUSPENDED, USER_ID_CHANGE, CONNECTION_ERROR }

	public class ChatInvitation
	{
		public NimbleBridge_MessagingChannel channel;

		public override string ToString() { return "ChatInvitation(" + channel.ChannelId + ")"; }
	}

	public delegate void ConnectCallback(NimbleBridge_MessagingChannel[] channels, NimbleBridge_Error error);
	public delegate void ResultCallback(NimbleBridge_Error error);
	public delegate void MessageReceivedCallback(NimbleBridge_MessagingMessage message);
	public delegate void ChatInvitationReceivedCallback(ChatInvitation invitation);

	public class MessageReceivedListener
	{
		internal MessageReceivedCallback callback;
	}

	public class ChatInvitationReceivedListener
	{
		internal ChatInvitationReceivedCallback callback;
	}

	readonly List<MessageReceivedListener> messageListeners = new List<MessageReceivedListener>();
	readonly List<ChatInvitationReceivedListener> invitationListeners = new List<ChatInvitationReceivedListener>();
	readonly List<NimbleBridge_MessagingChannel> channels = new List<NimbleBridge_MessagingChannel>();
	NimbleBridge_MessagingNotificationListener notificationListener;
	bool connected;

	public static NimbleBridge_MessagingService GetComponent() { return NimbleBridgeRuntime.World.Messaging; }

	internal void Stamp(NimbleBridge_MessagingMessage message, string authorId)
	{
		message.messageId = NimbleBridgeRuntime.World.NewId("msg-");
		message.authorUserId = authorId;
		message.timestamp = NimbleBridgeRuntime.Now;
	}

	NimbleBridge_Error Ready()
	{
		if (!NimbleBridgeRuntime.World.Nexus.IsReady)
		{
			return new NimbleBridge_Error(1002, "Nexus not logged in", "Messaging");
		}
		return connected ? NimbleBridge_Error.None() : new NimbleBridge_Error(107, "Messaging not connected", "Messaging");
	}

	/// <summary>Connects for the persona; the answer lists the channels it is a member of.</summary>
	public void Connect(ConnectCallback callback, NimbleBridge_MessagingNotificationListener listener)
	{
		NimbleBridgeRuntime.Later(() =>
		{
			if (NimbleBridgeRuntime.FailOnce("messaging"))
			{
				callback(null, new NimbleBridge_Error(1001, "Messaging connect timed out", "Messaging"));
				return;
			}
			if (!NimbleBridgeRuntime.World.Nexus.IsReady)
			{
				callback(null, new NimbleBridge_Error(1002, "Nexus not logged in", "Messaging"));
				return;
			}
			connected = true;
			notificationListener = listener;
			var self = NimbleBridgeRuntime.World.Nexus.PersonaId;
			callback(channels.Where(c => c.members.Contains(self)).ToArray(), NimbleBridge_Error.None());
		});
	}

	public void Disconnect()
	{
		var listener = notificationListener;
		connected = false;
		notificationListener = null;
		if (listener != null)
		{
			NimbleBridgeRuntime.Later(() => listener.OnDisconnect(DisconnectionReason.EXPLICIT_DISCONNECT));
		}
	}

	/// <summary>The socket is lost (a network error; played by the tests): the persona is told of the disconnection.</summary>
	internal void Drop()
	{
		var listener = notificationListener;
		connected = false;
		notificationListener = null;
		if (listener != null)
		{
			NimbleBridgeRuntime.Later(() => listener.OnDisconnect(DisconnectionReason.CONNECTION_ERROR));
		}
	}

	public MessageReceivedListener AddMessageReceivedListener(MessageReceivedCallback callback)
	{
		var listener = new MessageReceivedListener { callback = callback };
		messageListeners.Add(listener);
		return listener;
	}

	public void RemoveMessageReceivedListener(MessageReceivedListener listener) { messageListeners.Remove(listener); }

	public ChatInvitationReceivedListener AddChatInvitationReceivedListener(ChatInvitationReceivedCallback callback)
	{
		var listener = new ChatInvitationReceivedListener { callback = callback };
		invitationListeners.Add(listener);
		return listener;
	}

	public void RemoveChatInvitationReceivedListener(ChatInvitationReceivedListener listener) { invitationListeners.Remove(listener); }

	/// <summary>Sends a direct message; it reaches this persona's listeners when addressed to it.</summary>
	public void SendMessage(NimbleBridge_MessagingMessage message, ResultCallback callback)
	{
		NimbleBridgeRuntime.Later(() =>
		{
			var error = Ready();
			if (error.IsNull())
			{
				Deliver(NimbleBridgeRuntime.World.Nexus.PersonaId, message);
			}
			callback(error);
		});
	}

	/// <summary>A direct message from a persona (the other players' are played by the tests); it reaches this persona's listeners when addressed to it.</summary>
	internal void Deliver(string authorId, NimbleBridge_MessagingMessage message)
	{
		Stamp(message, authorId);
		var custom = message as NimbleBridge_CustomMessage;
		if (connected && custom != null && custom.recipient == NimbleBridgeRuntime.World.Nexus.PersonaId)
		{
			foreach (var l in messageListeners.ToArray())
			{
				l.callback(message);
			}
		}
	}

	/// <summary>Opens a chat channel with the given personas; the channel comes back as a chat invitation.</summary>
	public void InitiateChat(List<string> memberUserIds, ResultCallback callback)
	{
		NimbleBridgeRuntime.Later(() =>
		{
			var error = Ready();
			if (error.IsNull())
			{
				OpenChat(NimbleBridgeRuntime.World.Nexus.PersonaId, memberUserIds);
			}
			callback(error);
		});
	}

	/// <summary>A persona opens a chat channel with others (the other players' are played by the tests); this persona hears of it when a member.</summary>
	internal NimbleBridge_MessagingChannel OpenChat(string openerId, List<string> memberUserIds)
	{
		var channel = new NimbleBridge_MessagingChannel(NimbleBridgeRuntime.World.NewId("channel-"));
		channel.members.Add(openerId);
		channel.members.AddRange(memberUserIds.Where(m => !channel.members.Contains(m)));
		channels.Add(channel);
		if (connected && channel.members.Contains(NimbleBridgeRuntime.World.Nexus.PersonaId))
		{
			NimbleBridgeRuntime.Later(() =>
			{
				foreach (var l in invitationListeners.ToArray())
				{
					l.callback(new ChatInvitation { channel = channel });
				}
			});
		}
		return channel;
	}
}
