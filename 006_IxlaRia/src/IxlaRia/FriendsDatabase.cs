using System.Collections.Generic;
using strange.extensions.signal.impl;
using UnityEngine;

namespace IxlaRia
{
	/// <summary>
	/// A list of friend records by persona id (the friends list, or the inbound invitations),
	/// telling its listeners of each record added or removed.
	/// </summary>
	public class FriendsDatabase : ScriptableObject
	{
		private readonly Dictionary<string, FriendRecord> FriendsMap = new Dictionary<string, FriendRecord>();

		public readonly Signal<FriendRecord> FriendAddedSignal = new Signal<FriendRecord>();
		public readonly Signal<FriendRecord> FriendRemovedSignal = new Signal<FriendRecord>();

		public List<FriendRecord> FriendRecords { get; private set; } = new List<FriendRecord>();

		public int Count
		{
			get { return FriendRecords.Count; }
		}

		public List<FriendRecord> GetFriendsRecords()
		{
			return FriendRecords;
		}

		public bool IsKeyPresentInFriendsMap(string personaId)
		{
			return personaId != null && FriendsMap.ContainsKey(personaId);
		}

		public FriendRecord GetRecordForPersonaId(string personaId)
		{
			FriendRecord record;
			return personaId != null && FriendsMap.TryGetValue(personaId, out record) ? record : null;
		}

		public string GetDisplayNameForPersonaId(string personaId)
		{
			FriendRecord record = GetRecordForPersonaId(personaId);
			return record != null ? record.DisplayName : string.Empty;
		}

		/// <summary>
		/// Adds the record unless one with its persona id is already there.
		/// </summary>
		public void Add(FriendRecord record)
		{
			if (record == null || IsKeyPresentInFriendsMap(record.PersonaId))
			{
				return;
			}
			FriendsMap[record.PersonaId] = record;
			FriendRecords.Add(record);
			FriendAddedSignal.Dispatch(record);
		}

		public void Add(NimbleBridge_FriendsUser[] users)
		{
			foreach (NimbleBridge_FriendsUser user in users)
			{
				Add(new FriendRecord(user.UserId, user.DisplayName));
			}
		}

		public void Add(NimbleBridge_NexusPersona persona, bool isAnonymousFriend)
		{
			FriendRecord record = new FriendRecord(persona.personaId, persona.displayName);
			if (!isAnonymousFriend)
			{
				record.SetNonAnonymousFriend();
			}
			Add(record);
		}

		public void Remove(FriendRecord record)
		{
			if (record != null && FriendsMap.Remove(record.PersonaId))
			{
				FriendRecords.Remove(record);
				FriendRemovedSignal.Dispatch(record);
			}
		}

		public void Clear()
		{
			foreach (FriendRecord record in FriendRecords.ToArray())
			{
				Remove(record);
			}
		}

		/// <summary>
		/// Makes the database hold the given users: new ones are added, names of known ones updated,
		/// and records of users no longer listed removed.
		/// </summary>
		public void UpdateRecords(NimbleBridge_FriendsUser[] users)
		{
			HashSet<string> listed = new HashSet<string>();
			foreach (NimbleBridge_FriendsUser user in users)
			{
				listed.Add(user.UserId);
				FriendRecord known = GetRecordForPersonaId(user.UserId);
				if (known != null)
				{
					known.DisplayName = user.DisplayName;
				}
				else
				{
					Add(new FriendRecord(user.UserId, user.DisplayName));
				}
			}
			foreach (FriendRecord record in FriendRecords.ToArray())
			{
				if (!listed.Contains(record.PersonaId))
				{
					Remove(record);
				}
			}
		}
	}
}
