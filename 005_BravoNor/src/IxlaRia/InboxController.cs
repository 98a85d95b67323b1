/*
 * Builds and maintains the inbox screen. ShowInboxView loads the list view, subscribes to the
 * inbox database's add and remove signals, and replays each stored record through OnMessageAdded,
 * so stored and newly arriving messages take the same path. Each record becomes a message view
 * chosen by its content format, is placed first in the container, and is tracked in MessageViews
 * so that a removal can find and destroy it. OnInboxViewClosed unsubscribes and clears the view
 * reference, which lets the next ShowInboxView load a fresh screen.
 */
using Carrot;
using strange.extensions.signal.impl;
using UnityEngine;
using System.Collections.Generic;
using System;

namespace IxlaRia
{
	public class InboxController
	{
		#region Injected Dependencies
		[Inject]
		public IScreenLoader ScreenLoader { get; set; }
		[Inject]
		public ILocalizer Localizer { get; set; }
		#endregion

		#region Private Variables
		InboxListView InboxListView = null;
		InboxDatabase InboxDatabaseCached = null;

		List<InboxMessageViewBase> MessageViews = new List<InboxMessageViewBase>();
		#endregion

		#region Public Methods
		public void ShowInboxView()
		{
			// A call while the screen is open does nothing, because only OnInboxViewClosed clears
			// InboxListView.
			if (InboxListView == null)
			{
				InboxListView = ScreenLoader.LoadScreenView<InboxListView>(PrefabPathConfigKey.InboxList);
				if (InboxListView != null)
				{
					// AddOnce runs the close handler for a single close; each new load registers
					// it again.
					InboxListView.OnViewClosedSignal.AddOnce(OnInboxViewClosed);

					InboxDatabase inboxDatabase = GetInboxDatabase();
					if (inboxDatabase != null)
					{
						inboxDatabase.MessageAddedSignal.AddListener(OnMessageAdded);
						inboxDatabase.MessageRemovedSignal.AddListener(OnMessageRemoved);
						// Each replayed view is set as first sibling, so the last record in
						// InboxRecords ends up at the top.
						foreach (var message in inboxDatabase.InboxRecords)
						{
							OnMessageAdded(message);
						}
					}
				}
			}
		}

		public void OnInboxViewClosed()
		{
			InboxDatabase inboxDatabase = GetInboxDatabase();
			if (inboxDatabase != null)
			{
				inboxDatabase.MessageAddedSignal.RemoveListener(OnMessageAdded);
				inboxDatabase.MessageRemovedSignal.RemoveListener(OnMessageRemoved);
			}

			InboxListView = null;
		}

		#endregion

		#region Private Methods
		void OnMessageRemoved(InboxRecord message)
		{
			// A view destroyed elsewhere, for example trimmed by EnforceMaximumMessages, compares
			// equal to null in Unity. Dropping those entries first keeps IsRecord and gameObject
			// from being reached on dead views.
			MessageViews.RemoveAll(v => v == null);
			foreach (var messageView in MessageViews)
			{
				if (messageView.IsRecord(message))
				{
					UnityEngine.Object.Destroy(messageView.gameObject);
				}
			}
			// The list is pruned after the loop because changing a List during foreach throws.
			// Destroy is deferred, so the matched views are still non-null here.
			MessageViews.RemoveAll(v => v.IsRecord(message));
		}

		void OnMessageAdded(InboxRecord message)
		{
			InboxMessageViewBase viewPrefab = CreateMessagePrefab(message);
			if (viewPrefab != null)
			{
				// Newest goes first because EnforceMaximumMessages trims from the end, which
				// removes the oldest messages.
				viewPrefab.transform.SetAsFirstSibling();
				viewPrefab.SetData(message);

				// Trimming and notification run only after the new child is in the container.
				InboxListView.MessageAdded();

				MessageViews.Add(viewPrefab);
			}
		}

		/// <summary>
		/// Picks the prefab by format string. An unknown format logs an error and returns null, so
		/// OnMessageAdded skips that record.
		/// </summary>
		InboxMessageViewBase CreateMessagePrefab(InboxRecord message)
		{
			string format = message.Content.Format;
			IxlaRiaLog.Log("Creating inbox message for " + message.ToString());

			if (format == InboxMessageFormat.BasicText)
			{
				return ScreenLoader.LoadView<InboxMessageViewBase>(PrefabPathConfigKey.InboxMessageText, InboxListView.MessagesContainer);
			}

			if (format == InboxMessageFormat.BasicAction)
			{
				return ScreenLoader.LoadView<InboxMessageViewBase>(PrefabPathConfigKey.InboxMessageAction, InboxListView.MessagesContainer);
			}

			if (format == InboxMessageFormat.BasicClaim)
			{
				return ScreenLoader.LoadView<InboxMessageViewBase>(PrefabPathConfigKey.InboxMessageClaim, InboxListView.MessagesContainer);
			}

			IxlaRiaLog.LogError("ERROR: No matching message prefab for format " + format);
			return null;
		}

		/// <summary>
		/// Only a non-null result is cached; a null database is requested again on the next call.
		/// </summary>
		InboxDatabase GetInboxDatabase()
		{
			if (InboxDatabaseCached == null)
			{
				InboxDatabaseCached = IxlaRiaWrapper.Instance.GetInboxDatabase();
			}
			return InboxDatabaseCached;
		}
		#endregion
	}
}
