/*
 * Wraps one inbox message as a database element whose Key is the message id, with its JSON content
 * parsed into InboxMessageContent by JsonUtility. One constructor copies from a bridge message.
 * The other takes a raw id and a JSON string, can flag a debug message, and leaves the sender name
 * null. Neither constructor sets SenderPersonaID.
 */
using UnityEngine;

namespace IxlaRia
{
	public class InboxRecord : ICarrotDatabaseElement
	{
		public InboxRecord (NimbleBridge_MessagingInboxMessage message)
		{
			MessageId = message.messageId;
			SenderDisplayName = message.senderDisplayName;
			Content = JsonUtility.FromJson <InboxMessageContent> (message.messageContent);
		}

		public InboxRecord (string messageId, string content, bool isDebugMsg)
		{
			MessageId = messageId;
			Content = JsonUtility.FromJson <InboxMessageContent> (content);
			IsDebugMessage = isDebugMsg;
		}

		public string MessageId { private set; get; }

		public string SenderDisplayName { private set; get; }

		public string SenderPersonaID { private set; get; }

		public InboxMessageContent Content { private set; get; }

		public bool IsDebugMessage { private set; get; }

		public virtual string Key {
			get {
				return MessageId; 
			}
		}

		public string GetSerializedContent ()
		{
			// The second argument requests indented, human-readable JSON.
			string json = JsonUtility.ToJson (Content, true);
			return json;
		}

		public override string ToString ()
		{
			return string.Format ("[InboxRecord: MessageId={0}, SenderDisplayName={1}, SenderPersonaID={2}, Content={3}, IsDebugMessage={4}]", MessageId, SenderDisplayName, SenderPersonaID, Content, IsDebugMessage);
		}
	}
}
