/*
 * Connects the chat view to the chat controller. It relays button clicks and text changes, filters
 * typed characters, and refreshes title, status, offline mode and challenge button whenever the
 * view's friend record is set. OnRegister subscribes and OnRemove unsubscribes the same handlers.
 * Removing any friend closes the view.
 */
using System;

namespace IxlaRia
{
	public class PlayerChatMediator : ScreenMediator
	{
		[Inject]
		public PlayerChatView View { private get; set; }

		[Inject]
		public PlayerChatController Controller { private get; set; }

		[Inject]
		public FriendRemoveSignal FriendRemoveSignal { private get; set; }

		[Inject]
		public ILocalizer Localizer { private get; set; }

		[Inject]
		public PlayerChatValidatorService PlayerChatValidatorService { private get; set; }

		[Inject]
		public ChatSendPendingMessagesSignal ChatSendPendingMessagesSignal { private get; set; }

		public override void OnRegister()
		{
			base.OnRegister();
			this.View.OnChallengeButtonClickedSignal.AddListener(new Action(this.OnChallengeButtonClicked));
			this.View.OnProfileButtonClickedSignal.AddListener(new Action(this.OnProfileButtonClicked));
			this.View.OnSubmitButtonClickedSignal.AddListener(new Action(this.OnSubmitButtonClicked));
			this.View.OnMessageChangedSignal.AddListener(new Action<string>(this.OnMessageTextChanged));
			this.View.OnFriendRecordSetSignal.AddListener(new Action(this.OnFriendRecordSet));
			this.FriendRemoveSignal.AddListener(new Action<FriendRecord>(this.OnFriendRemoved));
			var messageInput = this.View.MessageInput;
			// Delegate.Combine appends this validator to any existing one. For a multicast
			// delegate with a return value, the last one invoked supplies the result, so this
			// validator decides the character.
			messageInput.onValidateInput = (UnityEngine.UI.InputField.OnValidateInput)System.Delegate.Combine(messageInput.onValidateInput, new UnityEngine.UI.InputField.OnValidateInput(HandleCustomValidation));
			// Called once directly because the record may already have been set before this
			// mediator registered.
			this.OnFriendRecordSet();
		}

		private char HandleCustomValidation(string text, int charIndex, char addedChar)
		{
			if (this.PlayerChatValidatorService.IsCharacterValid(addedChar))
			{
				return addedChar;
			}
			else
			{
				// Returning the null character makes the input field drop the typed character.
				return '\0';
			}
		}

		public override void OnRemove()
		{
			base.OnRemove();
			this.FriendRemoveSignal.RemoveListener(new Action<FriendRecord>(this.OnFriendRemoved));
			this.View.OnFriendRecordSetSignal.RemoveListener(new Action(this.OnFriendRecordSet));
			this.View.OnChallengeButtonClickedSignal.RemoveListener(new Action(this.OnChallengeButtonClicked));
			this.View.OnProfileButtonClickedSignal.RemoveListener(new Action(this.OnProfileButtonClicked));
			this.View.OnSubmitButtonClickedSignal.RemoveListener(new Action(this.OnSubmitButtonClicked));
			this.View.OnMessageChangedSignal.RemoveListener(new Action<string>(this.OnMessageTextChanged));
		}

		private void OnFriendRecordSet()
		{
			if (this.View.FriendRecord == null)
			{
				return;
			}
			this.View.SetTitleText(this.View.FriendRecord.DisplayName);
			string text = this.View.FriendRecord.PresenceStatus.LocalizedStatusMessage;
			text = this.Localizer.GetLocalizedStringSafe(text);
			this.View.SetStatusText(text);
			this.View.SetOfflineMode(!this.View.FriendRecord.PresenceStatus.IsOnline);
			this.View.UpdateChallengeButton(this.View.FriendRecord.PresenceStatus.Challengeable);
		}

		private void OnSubmitButtonClicked()
		{
			string textMessage = this.View.GetTextMessage();
			// Null or empty text sends nothing and leaves the input untouched.
			if (string.IsNullOrEmpty(textMessage))
			{
				return;
			}
			// Pending messages for this friend are dispatched before the new message is sent.
			this.ChatSendPendingMessagesSignal.Dispatch(this.View.FriendRecord);
			this.Controller.SendMessage(this.View.FriendRecord, textMessage);
			this.View.ResetInputField();
		}

		private void OnChallengeButtonClicked()
		{
			this.Controller.ChallengePlayer(this.View.FriendRecord);
		}

		private void OnProfileButtonClicked()
		{
			this.Controller.ShowProfileMenu(this.View.FriendRecord);
		}

		private void OnMessageTextChanged(string newText)
		{
			// Submit is enabled only when the friend is online and the input is non-empty; for
			// example, typing "a" while offline still leaves it disabled.
			bool interactable = !this.View.IsOffline && newText.Length > 0;
			this.View.SubmitButtonSetInteractable(interactable);
		}

		private void OnFriendRemoved(FriendRecord friend)
		{
			this.View.Close();
		}
	}
}
