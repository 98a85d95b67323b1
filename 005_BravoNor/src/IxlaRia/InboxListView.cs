/*
 * Screen view for the inbox list. It holds the container that message views are parented to,
 * setters for title and status text, and a cap on how many messages the container keeps.
 * MessageAdded trims the container and then dispatches OnInboxMessageAddedSignal.
 */
using System;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.signal.impl;

namespace IxlaRia
{
	public class InboxListView : ScreenView
	{

		#region Unity Editor params

		public GameObject MessagesContainer;

		public Text StatusText;
		public Text ProfileTitleText;

		public int MaxInboxMessagesInContainer = 10;

		#endregion

		public readonly Signal	OnInboxMessageAddedSignal = new Signal();

		#region Unity Lifecycle
		protected override void Awake()
		{
			base.Awake ();
		}


		public void SetTitleText(string text)
		{
			ProfileTitleText.text = text;
		}

		public void SetStatusText(string text)
		{
			StatusText.text = text;
		}
			

		#endregion

		public void MessageAdded()
		{
			EnforceMaximumMessages();
			OnInboxMessageAddedSignal.Dispatch();
		}

		public void EnforceMaximumMessages()
		{
			// Example: 12 children with a cap of 10 removes 2; at or below the cap, none are
			// removed.
			int messagesToRemove = Mathf.Max(0, MessagesContainer.transform.childCount - MaxInboxMessagesInContainer);
			for( int i = 0; i < messagesToRemove; i++ )
			{
				// Destroy is deferred, so childCount stays fixed in the loop and the index walks
				// back from the last child (11, then 10).
				UnityEngine.Object.Destroy(MessagesContainer.transform.GetChild(MessagesContainer.transform.childCount - 1 - i).gameObject);
			}
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
		}
	}
}
