using System.Collections.Generic;
using strange.extensions.signal.impl;
using UnityEngine;

namespace IxlaRia
{
	/// <summary>
	/// The player's inbox messages by message id, telling its listeners of each added or removed.
	/// </summary>
	public class InboxDatabase : ScriptableObject
	{
		public readonly Signal<InboxRecord> MessageAddedSignal = new Signal<InboxRecord>();
		public readonly Signal<InboxRecord> MessageRemovedSignal = new Signal<InboxRecord>();

		public List<InboxRecord> InboxRecords { get; private set; } = new List<InboxRecord>();

		/// <summary>
		/// Adds the record, replacing one with the same message id.
		/// </summary>
		public void Add(InboxRecord record)
		{
			foreach (ICarrotDatabaseElement same in Find(record.Key))
			{
				Remove((InboxRecord)same);
			}
			InboxRecords.Add(record);
			MessageAddedSignal.Dispatch(record);
		}

		public void Add(NimbleBridge_MessagingInboxMessage message)
		{
			Add(new InboxRecord(message));
		}

		public void Remove(InboxRecord record)
		{
			if (InboxRecords.Remove(record))
			{
				MessageRemovedSignal.Dispatch(record);
			}
		}

		public void Clear()
		{
			foreach (InboxRecord record in InboxRecords.ToArray())
			{
				Remove(record);
			}
		}

		public List<ICarrotDatabaseElement> Find(string key)
		{
			return InboxRecords.FindAll(record => record.Key == key).ConvertAll<ICarrotDatabaseElement>(record => record);
		}
	}
}
