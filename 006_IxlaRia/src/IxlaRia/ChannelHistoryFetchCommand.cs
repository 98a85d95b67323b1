/*
 * Replays a friend's chat channel history into the chat service. When the record has a channel and
 * its flag asks for a fetch, Execute requests up to 50 messages. The callback sorts them oldest
 * first, keeps chat messages that are not already in the local chat log, dispatches them as
 * history, and then calls ChannelHistoryFetched on the record. The chat log database is looked up
 * once per callback and held in a field, so the duplicate check can reuse it for every message.
 */
using System;
using System.Collections.Generic;
using strange.extensions.command.impl;
using UnityEngine;
using Carrot;

namespace IxlaRia
{
	public class ChannelHistoryFetchCommand : strange.extensions.command.impl.Command
	{
		[Inject] public FriendRecord FriendRecord { private get; set; }
		[Inject] public NimbleService_ChatService ChatService { private get; set; }
		
		private ChatLogDatabase ChatDatabase;

		public ChannelHistoryFetchCommand ()
		{}

		public override void Execute()
        {
			// Returns without fetching when the record has no channel or its flag says no fetch is
			// wanted.
			if (FriendRecord.ChatChannel == null || !FriendRecord.ShouldFetchChannelHistory)
				return;

			FriendRecord.ChatChannel.FetchMessageHistory (50, FetchMessagesCallback);
		}

		private void FetchMessagesCallback (NimbleBridge_MessagingChannel channel, NimbleBridge_MessagingMessage[] messages, NimbleBridge_Error error)
		{
			// On error nothing is dispatched and ChannelHistoryFetched is not called.
			if (!error.IsNull ())
			{
				String reason = error.GetReason ();
				IxlaRiaLog.LogError ("==> ChatFetchChannelHistoryCommand failed: " + reason + " channel: " + channel.ChannelId);
				return;
			}

			List<NimbleBridge_MessagingMessage> sortedMessages = new List<NimbleBridge_MessagingMessage>();
			for (int i = 0; i < messages.Length; ++i)
				sortedMessages.Add(messages[i]);
			
			// Sorting ascending by timestamp makes the history dispatch oldest first.
			sortedMessages.Sort(CompareTimestamps);

			ChatDatabase = CarrotDataCore.Instance.Find<ChatLogDatabase>("Chat");
			for (int i = 0; i < sortedMessages.Count; ++i)
			{
				if (sortedMessages[i].GetMessageType() == NimbleBridge_MessageType.CHAT_MESSAGE
					&& !HasMessageBeenLogged( (NimbleBridge_ChatMessage)sortedMessages[i] ))
				{
					// The final true marks these messages as history; ChatChannelListener passes
					// false for live messages.
					ChatService.DispatchChatMessageReceived(	(NimbleBridge_ChatMessage)sortedMessages[i],
																FriendRecord,
																true );
                }
			}

			FriendRecord.ChannelHistoryFetched();
		}

		/// <summary>
		/// Returns -1 when first is strictly earlier and 1 otherwise, including when the timestamps
		/// are equal.
		/// </summary>
		private int CompareTimestamps(NimbleBridge_MessagingMessage first, NimbleBridge_MessagingMessage second)
		{
			if (first.GetTimestamp() < second.GetTimestamp())
			{
				return -1;
			}
			return 1;
		}

		/// <summary>
		/// Scans the friend's whole log in order. Returns false when the database or the friend's
		/// log is missing, so the message counts as new.
		/// </summary>
		private bool HasMessageBeenLogged(NimbleBridge_ChatMessage message)
		{
			if (ChatDatabase != null)
			{
				ChatLog chatLog = ChatDatabase.GetChatLogForPersonaId(FriendRecord.PersonaId);
				if (chatLog == null)
					return false;

				List<ChatEventRecord> chatEvents = chatLog.Log;			
				for (int i = 0; i < chatEvents.Count; ++i)
				{
					if (IsMessageFound(message, chatEvents[i]))
						return true;
				}
			}

			return false;
		}

		private bool IsMessageFound(NimbleBridge_ChatMessage message, ChatEventRecord logEntry)
		{
			// since "outgoing" messages hold the persona id instead of the Message Id, fall back to comparing message as well
			if (message.GetAuthorUserId() == IxlaRiaUser.StaticPersonaID)
			{
				// Outgoing messages match on the same text and timestamps less than 5 apart:
				// stamps 100 and 104 match, 100 and 105 do not.
				return (String.Equals( message.GetText(), logEntry.Message) 
						&& Math.Abs(message.GetTimestamp() - logEntry.TimeStamp) < 5);
			}
			else
			{
				// Incoming messages match on message id alone.
				return String.Equals( message.GetMessageId(), logEntry.MessageId );
			}
		}
	}
}
