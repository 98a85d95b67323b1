/*
 * Unity screen that shows one friend's conversation. It turns its buttons and text input into
 * Strange signals and exposes setters for title, status, offline state and challenge button. It
 * also holds the message views under a container. MessageAdded keeps the container to a fixed
 * count, raises a signal for the message kind, reorders children by timestamp and scrolls to the
 * bottom after a layout rebuild. Setting FriendRecord dispatches a signal so a mediator can
 * refresh the header.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.UI;

namespace IxlaRia
{
	public class PlayerChatView : ScreenView
	{
		public bool IsOffline { get; set; }
		/// <summary>
		/// Upper bound on children kept in MessagesContainer; MessageAdded destroys the surplus
		/// from the front.
		/// </summary>
		public int MaxChatMessagesInContainer = 50;

		public GameObject MessagesContainer;

		public Button ChallengeButton;

		public InputField MessageInput;

		public TextEntryComponent MessageInputComponent;

		public Button SubmitButton;

		public Button ProfileButton;

		public Text StatusText;

		public Text ProfileTitleText;

		public readonly Signal OnChallengeButtonClickedSignal = new Signal();

		public readonly Signal OnProfileButtonClickedSignal = new Signal();

		public readonly Signal OnSubmitButtonClickedSignal = new Signal();

		public readonly Signal<string> OnMessageChangedSignal = new Signal<string>();

		public readonly Signal OnIncomingMessageAddedSignal = new Signal();

		public readonly Signal OnOutgoingMessageAddedSignal = new Signal();
		public readonly Signal OnSystemMessageAddedSignal = new Signal();

		public readonly Signal OnFriendRecordSetSignal = new Signal();

		private FriendRecord friendRecord;

		public FriendRecord FriendRecord
		{
			get
			{
				return this.friendRecord;
			}
			set
			{
				this.friendRecord = value;
				// Dispatched on every assignment, including null or the same record.
				this.OnFriendRecordSetSignal.Dispatch();
			}
		}

		protected override void Awake()
		{
			base.Awake();
			ViewUtils.BindSignalToButton(this.ChallengeButton, this.OnChallengeButtonClickedSignal);
			ViewUtils.BindSignalToButton(this.ProfileButton, this.OnProfileButtonClickedSignal);
			ViewUtils.BindSignalToButton(this.SubmitButton, this.OnSubmitButtonClickedSignal);
			if (this.MessageInput != null)
			{
				this.MessageInput.onValueChanged.AddListener(delegate(string newText)
				{
					this.OnMessageChangedSignal.Dispatch(newText);
				});
			}

			if (this.MessageInputComponent != null)
			{
				this.MessageInputComponent.OnTextInputSelectedAction = new Action(this.OnTextInputSelected);
				this.MessageInputComponent.OnTextInputDoneAction = new Action(this.OnTextInputEndEdit);
			}

			// Submit starts disabled until text is typed and the mediator enables it.
			this.SubmitButtonSetInteractable(false);
		}

		public void OnTextInputSelected() 
		{

		}

		public void OnTextInputEndEdit()
		{

		}

		public string GetTextMessage()
		{
			return this.MessageInput.text;
		}

		public void ResetInputField()
		{
			this.MessageInput.text = string.Empty;
			this.SubmitButtonSetInteractable(false);
		}

		public void SetTitleText(string text)
		{
			this.ProfileTitleText.text = text;
		}

		public void SetStatusText(string text)
		{
			this.StatusText.text = text;
		}

		public void SubmitButtonSetInteractable(bool interactable)
		{
			if (this.SubmitButton != null)
			{
				this.SubmitButton.interactable = interactable;
			}
		}

		public void MessageInputSetInteractable(bool interactable)
		{
			if (this.MessageInput != null)
			{
				this.MessageInput.interactable = interactable;
			}
		}

		public void SetOfflineMode(bool isOffline)
		{
			this.IsOffline = isOffline;
			if (this.IsOffline)
			{
				this.SubmitButtonSetInteractable(false);
				this.MessageInputSetInteractable(false);
				return;
			}
			this.MessageInputSetInteractable(true);
			// Going online re-enables submit only if text is already present; with an empty input,
			// submit keeps its current state.
			if (!this.IsOffline && this.MessageInput.text.Length > 0)
			{
				this.SubmitButtonSetInteractable(true);
			}
		}

		public void ClearAllMessages()
		{
			// The true argument includes inactive message views, so hidden ones are destroyed as
			// well.
			TextMessageView[] componentsInChildren = this.MessagesContainer.GetComponentsInChildren<TextMessageView>(true);
			for (int i = 0; i < componentsInChildren.Length; i++)
			{
				UnityEngine.Object.Destroy(componentsInChildren[i].gameObject);
			}
		}

		private IEnumerator WaitForMessageContainerLayoutComplete()
		{
			RectTransform rect = (RectTransform)this.MessagesContainer.transform;
			// Forces the layout to rebuild now, then waits one frame before the caller sets the
			// scroll position.
			LayoutRebuilder.ForceRebuildLayoutImmediate(rect);
			yield return null;
			yield break;
		}

		private IEnumerator RepositionList(float normalizedPosition = 0f)
		{
			yield return StartCoroutine(this.WaitForMessageContainerLayoutComplete());
			ScrollRect scrollRect = GetComponentInChildren<ScrollRect>();
			if (null != scrollRect)
			{
				// A vertical normalized position of 0 is the bottom of a ScrollRect, and values
				// are clamped to 0..1.
				scrollRect.verticalNormalizedPosition = Mathf.Clamp01(normalizedPosition);
			}
			yield break;
		}

		private void ScrollToBottom()
		{
			float normalizedPosition = 0f;
			StartCoroutine(this.RepositionList(normalizedPosition));
		}

		private void SortOnTimeStamp()
		{
			// Without the include-inactive flag, only active message views are reordered.
			TextMessageView[] componentsInChildren = this.MessagesContainer.GetComponentsInChildren<TextMessageView>();
			List<TextMessageView> list = new List<TextMessageView>(componentsInChildren);
			list.Sort(new Comparison<TextMessageView>(this.CompareTimeStamp));
			for (int i = 0; i < list.Count; i++)
			{
				// Sibling index i follows sorted order, so the oldest message ends up first in the
				// container.
				list[i].transform.SetSiblingIndex(i);
			}
		}

		private int CompareTimeStamp(TextMessageView a, TextMessageView b)
		{
			int comparison = a.TimeStamp.CompareTo(b.TimeStamp);
			if (comparison == 0)
			{
				// Equal timestamps fall back to instance IDs so the order stays stable between
				// sorts; for example, two messages both at 1000 sort by their IDs.
				return a.GetInstanceID().CompareTo(b.GetInstanceID());
			}
			return comparison;
		}

		public void MessageAdded(ChatEventRecord.ChatEventDirection eventDirection, ChatEventRecord.ChatEventType eventType)
		{
			// With 53 children and the default limit of 50, excessCount is 3 and the first three
			// children are destroyed; at 50 or fewer it is 0.
			int excessCount = Mathf.Max(0, this.MessagesContainer.transform.childCount - this.MaxChatMessagesInContainer);
			for (int i = 0; i < excessCount; i++)
			{
				// The oldest messages come first after the previous sort; those destroyed earlier in
				// this loop are still children until the frame ends, so each pass takes the next.
				UnityEngine.Object.Destroy(this.MessagesContainer.transform.GetChild(i).gameObject);
			}
			if (eventDirection == ChatEventRecord.ChatEventDirection.Incoming && eventType == ChatEventRecord.ChatEventType.DirectChatEvent)
			{
				this.OnIncomingMessageAddedSignal.Dispatch();
			}
			if (eventDirection == ChatEventRecord.ChatEventDirection.Outgoing && eventType == ChatEventRecord.ChatEventType.DirectChatEvent)
			{
				this.OnOutgoingMessageAddedSignal.Dispatch();
			}
			// System events raise their signal in either direction, while direct events raise the
			// incoming or outgoing signal by direction.
			if (eventType == ChatEventRecord.ChatEventType.SystemChatEvent)
			{
				this.OnSystemMessageAddedSignal.Dispatch();
			}
			this.SortOnTimeStamp();
			this.ScrollToBottom();
		}

		protected override void OnDestroy()
		{
			// Clears all click and value-changed listeners before the base teardown; each of the
			// four references must be assigned.
			this.ChallengeButton.onClick.RemoveAllListeners();
			this.ProfileButton.onClick.RemoveAllListeners();
			this.SubmitButton.onClick.RemoveAllListeners();
			this.MessageInput.onValueChanged.RemoveAllListeners();
			base.OnDestroy();
		}

		public void UpdateChallengeButton(bool active)
		{
			this.ChallengeButton.interactable = active;
		}
	}
}
