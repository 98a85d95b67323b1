/*
 * Keeps one chat log and one event-added signal per persona id, both made on first request. Each
 * added record goes into its log before that persona's listeners and the unread-count listeners
 * are notified.
 */
using System.Collections.Generic;
using strange.extensions.signal.impl;
using UnityEngine;

namespace IxlaRia
{
	/// <summary>
	/// The chat logs by friend; each log tells its listeners of the events added to it.
	/// </summary>
	public class ChatLogDatabase : ScriptableObject
	{
		private readonly Dictionary<string, ChatLog> Logs = new Dictionary<string, ChatLog>();
		private readonly Dictionary<string, ChatLogEventAddedSignal> EventAddedSignals = new Dictionary<string, ChatLogEventAddedSignal>();

		public ChatLog GetChatLogForPersonaId(string personaId)
		{
			ChatLog log;
			// Looking up an unknown id creates and stores an empty log, so even a plain query adds
			// an entry.
			if (!Logs.TryGetValue(personaId, out log))
			{
				log = new ChatLog(personaId);
				Logs[personaId] = log;
			}
			return log;
		}

		public ChatLogEventAddedSignal GetEventAddedSignal(string personaId)
		{
			ChatLogEventAddedSignal signal;
			if (!EventAddedSignals.TryGetValue(personaId, out signal))
			{
				signal = new ChatLogEventAddedSignal();
				EventAddedSignals[personaId] = signal;
			}
			return signal;
		}

		/// <summary>
		/// A friend's log whose count of unread messages may have changed.
		/// </summary>
		public readonly Signal<ChatLog> UnreadCountChangedSignal = new Signal<ChatLog>();

		public void Add(ChatEventRecord record)
		{
			ChatLog log = GetChatLogForPersonaId(record.PersonaId);
			// The record is stored before the dispatch, so listeners already find it in the log.
			log.Log.Add(record);
			GetEventAddedSignal(record.PersonaId).Dispatch(record);
			UnreadCountChangedSignal.Dispatch(log);
		}

		public int GetUnreadMessageCount()
		{
			int count = 0;
			foreach (ChatLog log in Logs.Values)
			{
				count += log.UnreadMessageCount;
			}
			// The sum over all friends' logs; it is zero when no log exists.
			return count;
		}

		public void MarkAllMessagesAsRead(string personaId)
		{
			foreach (ChatEventRecord record in GetChatLogForPersonaId(personaId).Log)
			{
				record.IsRead = true;
			}
			UnreadCountChangedSignal.Dispatch(GetChatLogForPersonaId(personaId));
		}

		public void Clear()
		{
			// Only the logs are cleared; the event-added signals and their listeners stay and are
			// reused for the same persona id.
			Logs.Clear();
		}
	}
}
