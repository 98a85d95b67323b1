using System.Collections.Generic;

namespace IxlaRia
{
	/// <summary>
	/// The chat events with one friend, oldest first.
	/// </summary>
	public class ChatLog
	{
		public ChatLog(string personaId)
		{
			PersonaId = personaId;
			Log = new List<ChatEventRecord>();
		}

		public string PersonaId { get; private set; }

		public List<ChatEventRecord> Log { get; private set; }

		public int UnreadMessageCount
		{
			get { return Log.FindAll(record => !record.IsRead).Count; }
		}
	}
}
