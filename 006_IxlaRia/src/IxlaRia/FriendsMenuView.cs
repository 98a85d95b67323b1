/*
 * Holds the entry views of the friends menu in three dictionaries keyed by persona id, one per
 * list, and destroys an entry's game object whenever it leaves its dictionary. Every add or remove
 * refreshes the online count unless a bulk change is open, in which case EndBulkChange refreshes
 * it once. Callers supply the entries and persona ids; the view only places, replaces and removes
 * them.
 */
using System.Collections.Generic;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.UI;

namespace IxlaRia
{
	/// <summary>
	/// The friends menu: the invitations, then the friends online and offline, each entry under
	/// its list; a button to add a friend, and the number of friends online.
	/// </summary>
	public class FriendsMenuView : ScreenView
	{
		/// <summary>
		/// The codes of FriendScreenCheatAddEntrySignal.
		/// </summary>
		public enum CHEAT_BUTTON_CODES
		{
			ADD_INVITATION,
			DELETE_INVITATION,
			ADD_GAME_FRIEND,
			ADD_FB_FRIEND,
			ADD_GAME_FRIEND_OFFLINE,
			ADD_FB_FRIEND_OFFLINE
		}

		public GameObject InvitationsList;
		public GameObject OnlineList;
		public GameObject OfflineList;
		public Button AddFriendButton;
		public Text FriendsStatusText;
		public GameObject CoppaNotice;

		public Signal OnAddFriendButtonClickedSignal = new Signal();

		private readonly Dictionary<string, FriendInvitationEntryView> Invitations = new Dictionary<string, FriendInvitationEntryView>();
		private readonly Dictionary<string, FriendEntryView> OnlineFriends = new Dictionary<string, FriendEntryView>();
		private readonly Dictionary<string, FriendEntryView> OfflineFriends = new Dictionary<string, FriendEntryView>();
		/// <summary>
		/// True between BeginBulkChange and EndBulkChange; while it is set, EntriesUpdated does
		/// nothing.
		/// </summary>
		private bool InBulkChange;

		protected override void Awake()
		{
			ViewUtils.BindSignalToButton(AddFriendButton, OnAddFriendButtonClickedSignal);
			base.Awake();
		}

		/// <summary>
		/// The menu's labels in the player's language.
		/// </summary>
		public void SetLocalizer(ILocalizer localizer)
		{
			localizer.UpdateLocalizedStrings(gameObject);
		}

		public void BeginBulkChange()
		{
			InBulkChange = true;
		}

		public void EndBulkChange()
		{
			InBulkChange = false;
			EntriesUpdated();
		}

		/// <summary>
		/// The notice that chat is off shows while the player is not COPPA compliant.
		/// </summary>
		public void SetCoppaStatus(bool isCoppaCompliant)
		{
			ViewUtils.SetActiveSafe(CoppaNotice, !isCoppaCompliant);
		}

		public void SetFriendsStatus()
		{
			// Online over total friends, with invitations not counted: three online and two
			// offline give 3/5.
			FriendsStatusText.text = OnlineFriends.Count + "/" + (OnlineFriends.Count + OfflineFriends.Count);
		}

		public GameObject GetInvitationViewParent()
		{
			return InvitationsList;
		}

		public GameObject GetOnlineListViewParent()
		{
			return OnlineList;
		}

		public GameObject GetOfflineListViewParent()
		{
			return OfflineList;
		}

		public void AddInvitation(FriendRecord record, FriendInvitationEntryView entryView)
		{
			Add(Invitations, record.PersonaId, entryView);
		}

		public void AddOnlineFriend(FriendRecord record, FriendEntryView entryView)
		{
			Add(OnlineFriends, record.PersonaId, entryView);
		}

		public void AddOfflineFriend(FriendRecord record, FriendEntryView entryView)
		{
			Add(OfflineFriends, record.PersonaId, entryView);
		}

		public FriendEntryView GetOnlineFriendView(string personaId)
		{
			FriendEntryView view;
			// Returns null when the id is not in this list.
			return OnlineFriends.TryGetValue(personaId, out view) ? view : null;
		}

		public FriendEntryView GetOfflineFriendView(string personaId)
		{
			FriendEntryView view;
			return OfflineFriends.TryGetValue(personaId, out view) ? view : null;
		}

		public void RemoveInvitation(string personaId)
		{
			Remove(Invitations, personaId);
		}

		public void RemoveOnlineFriend(string personaId)
		{
			Remove(OnlineFriends, personaId);
		}

		public void RemoveOfflineFriend(string personaId)
		{
			Remove(OfflineFriends, personaId);
		}

		public void Clear()
		{
			// Keys are copied first because Remove deletes from the dictionary being iterated,
			// which would otherwise end the enumeration with an exception.
			foreach (string personaId in new List<string>(Invitations.Keys))
			{
				Remove(Invitations, personaId);
			}
			foreach (string personaId in new List<string>(OnlineFriends.Keys))
			{
				Remove(OnlineFriends, personaId);
			}
			foreach (string personaId in new List<string>(OfflineFriends.Keys))
			{
				Remove(OfflineFriends, personaId);
			}
		}

		/// <summary>
		/// Refreshes the count of friends online, once at the end of a bulk change.
		/// </summary>
		public void EntriesUpdated()
		{
			if (!InBulkChange)
			{
				SetFriendsStatus();
			}
		}

		private void Add<T>(Dictionary<string, T> entries, string personaId, T entryView) where T : Component
		{
			// An entry already stored for the id is destroyed first, so adding again replaces it,
			// and a null view leaves the id out of the list. Only this dictionary is checked, so
			// moving a friend between online and offline also needs a remove from the other list.
			Remove(entries, personaId);
			if (entryView != null)
			{
				entries[personaId] = entryView;
			}
			EntriesUpdated();
		}

		private void Remove<T>(Dictionary<string, T> entries, string personaId) where T : Component
		{
			T entryView;
			// An id that is not in the list is ignored, with no refresh.
			if (entries.TryGetValue(personaId, out entryView))
			{
				entries.Remove(personaId);
				if (entryView != null)
				{
					Destroy(entryView.gameObject);
				}
				EntriesUpdated();
			}
		}
	}
}
