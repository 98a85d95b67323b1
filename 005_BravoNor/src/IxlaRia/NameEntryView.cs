/*
 * Name entry screen view. It exposes signals for submit, text changes and each kind of rejected
 * name, and shows one status message at a time. Awake routes the submit button and the input
 * field's change and end-edit events into these signals. It starts with the description shown and
 * submit disabled until the mediator finds the name valid.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.signal.impl;

namespace IxlaRia
{
	public class NameEntryView : ScreenView
	{
		#region Unity Editor params
		public Button SubmitButton;
		public GameObject ErrorText;
		public GameObject NotConnectedText;
		public GameObject DescriptionText;
		public GameObject DuplicateText;
		public GameObject NotAllowedText;
		public GameObject WrongLengthText;
		public InputField NameEntryInput;
		#endregion

		#region Signals
		public readonly Signal OnSubmitButtonClickedSignal = new Signal();
		public readonly Signal<string> OnNameTextChangedSignal = new Signal<string>();
		public readonly Signal OnInvalidNameEnteredSignal = new Signal();
		public readonly Signal OnDuplicateNameEnteredSignal = new Signal();
		public readonly Signal OnWrongLengthNameEnteredSignal = new Signal();
		public readonly Signal OnNotConnectedSignal = new Signal();
		#endregion

		#region Unity Lifecycle
		protected override void Awake()
		{
			base.Awake();
			ViewUtils.BindSignalToButton(SubmitButton, OnSubmitButtonClickedSignal);

			// The helper component hooks the change and end-edit handlers to the input field.
			UnityInputKeyboardDismissWorkaround.AddComponentToInputField(NameEntryInput, OnNameValueChange, OnTextInputEndEdit);

			// Starting state: the description shows and submit stays off until a text change is
			// validated.
			SetMessageVisible(NameEntryMessage.Description);
			SubmitButtonSetInteractable(false);

		}
			
		private void OnNameValueChange(string newText)
		{
			OnNameTextChangedSignal.Dispatch(newText);
		}

		/// <summary>
		/// All six message objects are hidden first and then the matching one is shown, so at most
		/// one is visible. A value with no case leaves all six hidden.
		/// </summary>
		public void SetMessageVisible(NameEntryMessage message)
		{
			ViewUtils.SetActiveSafe(DescriptionText, false);
			ViewUtils.SetActiveSafe(ErrorText, false);
			ViewUtils.SetActiveSafe(DuplicateText, false);
			ViewUtils.SetActiveSafe(NotConnectedText, false);
			ViewUtils.SetActiveSafe(NotAllowedText, false);
			ViewUtils.SetActiveSafe(WrongLengthText, false);
			
			IxlaRiaLog.Log("Name Entry Result: " + message.ToString ());
			switch (message)
			{
			case NameEntryMessage.Description:
				ViewUtils.SetActiveSafe(DescriptionText, true);
				break;
			case NameEntryMessage.Error:
				ViewUtils.SetActiveSafe(ErrorText, true);
				break;
			case NameEntryMessage.Duplicate:
				ViewUtils.SetActiveSafe(DuplicateText, true);
				break;
			case NameEntryMessage.NotConnected:
				ViewUtils.SetActiveSafe(NotConnectedText, true);
				break;
			case NameEntryMessage.NotAllowed:
				ViewUtils.SetActiveSafe(NotAllowedText, true);
				break;
			case NameEntryMessage.WrongLength:
				ViewUtils.SetActiveSafe(WrongLengthText, true);
				break;
			}
		}

		public string GetNameText()
		{
			if (NameEntryInput != null)
			{
				return NameEntryInput.text;
			}
			// Without an input field, callers get an empty string rather than reading from a
			// missing component.
			return string.Empty;
		}

		public void SubmitButtonSetInteractable(bool interactable)
		{
			if (SubmitButton != null)
			{
				SubmitButton.interactable = interactable;
			}
		}

		protected override void OnDestroy()
		{
			// Removes the listeners attached in Awake from the button and the input field.
			SubmitButton.onClick.RemoveAllListeners();
			NameEntryInput.onValueChanged.RemoveAllListeners();
			NameEntryInput.onEndEdit.RemoveListener(OnTextInputEndEdit);
			base.OnDestroy();
		}

		public void OnTextInputEndEdit(string text)
		{
			// Submitting only when the button is interactable means ending an edit sends a name
			// only after it was marked valid and while no request is pending, since SubmitName
			// turns the button off.
			if (SubmitButton.interactable)
			{
				OnSubmitButtonClickedSignal.Dispatch();
			}
		}

		#endregion
	}
}
