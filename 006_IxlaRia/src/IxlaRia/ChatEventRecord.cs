namespace IxlaRia
{
	/// <summary>
	/// One chat event with a friend: a direct message either way, or a system message shown in the
	/// friend's chat.
	/// </summary>
	public class ChatEventRecord
	{
		public enum ChatEventDirection
		{
			Incoming,
			Outgoing
		}

		public enum ChatEventType
		{
			DirectChatEvent,
			SystemChatEvent
		}

		private ChatEventRecord(string personaId, string message, long timeStamp, ChatEventDirection direction, ChatEventType type)
		{
			PersonaId = personaId;
			Message = message;
			TimeStamp = timeStamp;
			EventDir = direction;
			EventType = type;
		}

		/// <summary>
		/// The friend the event belongs to.
		/// </summary>
		public string PersonaId { get; private set; }

		public string Message { get; private set; }

		/// <summary>
		/// The id Nimble gave the message, when it came through Nimble.
		/// </summary>
		public string MessageId { get; set; }

		/// <summary>
		/// Unix time in seconds.
		/// </summary>
		public long TimeStamp { get; private set; }

		public ChatEventDirection EventDir { get; private set; }

		public ChatEventType EventType { get; private set; }

		/// <summary>
		/// An incoming message older than the toaster shows.
		/// </summary>
		public bool IsOldMessage { get; private set; }

		public bool IsRead { get; set; }

		/// <summary>
		/// Only a friend's direct message opens the chat when its toast is pressed.
		/// </summary>
		public bool AllowToastPressToChat()
		{
			return EventType == ChatEventType.DirectChatEvent && EventDir == ChatEventDirection.Incoming;
		}

		public static ChatEventRecord CreateDirectMsg(string senderPersonaId, string message, long timeStamp, bool isOldMessage)
		{
			ChatEventRecord record = new ChatEventRecord(senderPersonaId, message, timeStamp, ChatEventDirection.Incoming, ChatEventType.DirectChatEvent);
			record.IsOldMessage = isOldMessage;
			return record;
		}

		public static ChatEventRecord CreateOutgoingDirectMsg(string recipientPersonaId, string message, long timeStamp)
		{
			ChatEventRecord record = new ChatEventRecord(recipientPersonaId, message, timeStamp, ChatEventDirection.Outgoing, ChatEventType.DirectChatEvent);
			record.IsRead = true;
			return record;
		}

		public static ChatEventRecord CreateIncomingSystemInternalMsg(string personaId, string message, long timeStamp)
		{
			return new ChatEventRecord(personaId, message, timeStamp, ChatEventDirection.Incoming, ChatEventType.SystemChatEvent);
		}

		public static ChatEventRecord CreateSystemChatMsg(string recipientPersonaId, string message)
		{
			ChatEventRecord record = new ChatEventRecord(recipientPersonaId, message, TimeHelper.GetUtcNowUnixTimeInSeconds(), ChatEventDirection.Outgoing, ChatEventType.SystemChatEvent);
			record.IsRead = true;
			return record;
		}
	}
}
