// Stand-in for the Nimble SDK's inbox service: the persona's inbox messages (sent by the game's
// server, played by the tests) with their read state, fetch and delete.
using System.Collections.Generic;
using System.Linq;

public delegate void FetchInboxCallback(NimbleBridge_MessagingInboxMessage[] messages, NimbleBridge_InboxCursor cursor, NimbleBridge_Error error);

public delegate void InboxCallback(NimbleBridge_Error error);

public class NimbleBridge_MessagingInboxMessage
{
	public string messageId;
	public string senderDisplayName;
	public string messageContent;
	public bool isRead;
}

/// <summary>Where a fetch stopped: the number of messages already returned.</summary>
public class NimbleBridge_InboxCursor
{
	internal int position;
}

public class NimbleBridge_InboxService
{
	readonly List<NimbleBridge_MessagingInboxMessage> messages = new List<NimbleBridge_MessagingInboxMessage>();

	public static NimbleBridge_InboxService GetComponent() { return NimbleBridgeRuntime.World.Inbox; }

	static NimbleBridge_Error Check()
	{
		return NimbleBridgeRuntime.World.Nexus.IsReady ? NimbleBridge_Error.None() : new NimbleBridge_Error(1002, "Nexus not logged in", "Inbox");
	}

	/// <summary>A message the game's server sends to the player (played by the tests).</summary>
	internal void Mail(string senderDisplayName, string content)
	{
		messages.Add(new NimbleBridge_MessagingInboxMessage { messageId = NimbleBridgeRuntime.World.NewId("inbox-"), senderDisplayName = senderDisplayName, messageContent = content });
	}

	public void FetchInboxMessages(FetchInboxCallback callback, int maxResults)
	{
		NimbleBridgeRuntime.Later(() =>
		{
			if (NimbleBridgeRuntime.FailOnce("inbox"))
			{
				callback(new NimbleBridge_MessagingInboxMessage[0], new NimbleBridge_InboxCursor(), new NimbleBridge_Error(1001, "Inbox fetch timed out", "Inbox"));
				return;
			}
			var page = messages.Take(maxResults).ToArray();
			callback(page, new NimbleBridge_InboxCursor { position = page.Length }, Check());
		});
	}

	public void DeleteMessages(string[] messageIds, InboxCallback callback)
	{
		NimbleBridgeRuntime.Later(() =>
		{
			messages.RemoveAll(m => messageIds.Contains(m.messageId));
			callback(Check());
		});
	}

	public void UpdateReadStatus(string[] messageIds, bool isRead, InboxCallback callback)
	{
		NimbleBridgeRuntime.Later(() =>
		{
			foreach (var m in messages.Where(m => messageIds.Contains(m.messageId)))
			{
				m.isRead = isRead;
			}
			callback(Check());
		});
	}
}
