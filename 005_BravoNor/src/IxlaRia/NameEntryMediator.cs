using UnityEngine.UI;
using UnityEngine;
using strange.extensions.mediation.impl;

namespace IxlaRia
{
	public class NameEntryMediator : ScreenMediator
	{
		#region Dependencies

		[Inject]
		public NameEntryView View { get; set; }

		[Inject]
		public NameEntryController Controller { get; set; }

		[Inject]
		public PlayerNameValidatorService NameValidator { get; set; }

		[Inject]
		public IxlaRiaUser IxlaRiaUser { get; set; }

		#endregion

		public override void OnRegister()
		{
			base.OnRegister();
			View.OnSubmitButtonClickedSignal.AddListener(OnSubmitButtonClicked);
			View.OnNameTextChangedSignal.AddListener(OnNameTextChanged);
			View.NameEntryInput.onValidateInput += HandleCustomValidation;
			View.NameEntryInput.Select ();
			#if !UNITY_NACL
			if (UnityEngine.Social.localUser.authenticated)
			{
				View.NameEntryInput.text = UnityEngine.Social.localUser.userName;
			}
			#endif
		}

		private char HandleCustomValidation(string text, int charindex, char addedchar)
		{
			if (NameValidator.IsCharacterValid(addedchar))
			{
				return addedchar;
			}
			return '\0';
		}

		private void OnSubmitButtonClicked()
		{
			Controller.SubmitName (View.GetNameText(), SubmitNameSuccess, SubmitNameFailure);
		}

		private void OnNameTextChanged(string newText)
		{
			View.SetMessageVisible(NameEntryMessage.Description);
			View.SubmitButtonSetInteractable(NameValidator.IsNameValid(View.GetNameText()));
		}

		private void SubmitNameSuccess()
		{
			View.OnCloseButtonClickedSignal.Dispatch();
		}

		private void SubmitNameFailure(string errorMessage)
		{
			if (View != null)
			{
				switch (errorMessage)
				{
				case "PersonaNameDuplicate":
					View.OnDuplicateNameEnteredSignal.Dispatch();
					View.SetMessageVisible(NameEntryMessage.Duplicate);
					break;
				case "PersonaNameNotAllowed":
					View.OnInvalidNameEnteredSignal.Dispatch();
					View.SetMessageVisible(NameEntryMessage.NotAllowed);
					break;
				case "PersonaNameWrongLength":
					View.OnWrongLengthNameEnteredSignal.Dispatch();
					View.SetMessageVisible(NameEntryMessage.WrongLength);
					break;
				case "NotConnected":
					View.OnNotConnectedSignal.Dispatch ();
					View.SetMessageVisible (NameEntryMessage.NotConnected);
					break;
				default:
					View.OnInvalidNameEnteredSignal.Dispatch();
					View.SetMessageVisible(NameEntryMessage.Error);
					break;
				}
			}
		}

		public override void OnRemove()
		{
			base.OnRemove();
			View.OnSubmitButtonClickedSignal.RemoveListener(OnSubmitButtonClicked);
			View.OnNameTextChangedSignal.RemoveListener(OnNameTextChanged);
		}
	}
}
