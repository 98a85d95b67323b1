using System.Collections.Generic;

namespace IxlaRia
{
	/// <summary>
	/// Chat messages waiting for a channel to the friend, in the order they were typed.
	/// </summary>
	public class PendingChatMessages
	{
		private readonly List<KeyValuePair<string, string>> Messages = new List<KeyValuePair<string, string>>();

		public void AddPendingMessage(string personaId, string message)
		{
			Messages.Add(new KeyValuePair<string, string>(personaId, message));
		}

		/// <summary>
		/// The messages waiting, in order; none wait afterwards.
		/// </summary>
		public List<string> TakeMessages()
		{
			List<string> messages = Messages.ConvertAll(pair => pair.Value);
			Messages.Clear();
			return messages;
		}
	}
}
