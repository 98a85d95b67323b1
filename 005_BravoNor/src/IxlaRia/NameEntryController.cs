/*
 * Opens and closes the name entry screen and submits a chosen display name. SubmitName turns off
 * the submit button and starts a set-display-name Nimble command. When it completes, the callback
 * dispatches a status event and updates IxlaRiaUser.DisplayName on success only. It then invokes
 * the success callback or the failure callback with the command's status string.
 */
using Carrot;
using strange.extensions.signal.impl;
using UnityEngine;
using NimbleCommands;
using System;

namespace IxlaRia
{
	public class NameEntryController
	{
		#region Injected Dependencies
		[Inject]
		public IScreenLoader ScreenLoader { get; set; }
		[Inject]
		public IxlaRiaWrapper IxlaRiaWrapper { get; set; }
		[Inject]
		public IxlaRiaUser IxlaRiaUser { get; set; }
		[Inject]
		public SocialViewStatusEventSignal SocialViewStatusEventSignal { get; set; }
		#endregion

		#region Private Variables
		NameEntryView NameEntryView;
		#endregion

		#region Public Methods
		public void ShowNameEntryView()
		{
			// CloseNameEntryView leaves the field set, but a destroyed view compares equal to null
			// in Unity, so a later call loads the screen again.
			if (NameEntryView == null)
			{
				NameEntryView = ScreenLoader.LoadScreenView<NameEntryView>(PrefabPathConfigKey.NameEntry);
			}
		}

		public void CloseNameEntryView()
		{
			if (NameEntryView != null)
			{
				UnityEngine.Object.Destroy(NameEntryView.gameObject);
			}
		}

		public void SubmitName(string name, Action OnSubmitSuccess, Action<string> OnSubmitFailure)
		{
			IxlaRiaLog.Log("Submitting Name : " + name);
			// Submit stays off while the request runs; the mediator turns it back on when the name
			// text changes and is valid.
			NameEntryView.SubmitButtonSetInteractable(false);
			// Both status events carry the view's object, or null once the view was closed.
			IxlaRiaWrapper.StartNimbleCommand("NameEntryController", new NimbleService_Persona_SetDisplayName(name), (Carrot.Command command) =>
				{
					// The status event goes out before DisplayName is updated and before the
					// caller's callback runs.
					if (command.IsSuccess)
					{
						EventSubmitNameSuccessful ();
						IxlaRiaUser.DisplayName = name;
						OnSubmitSuccess.Invoke();
					}
					else
					{
						EventSubmitNameFailed();
						OnSubmitFailure.Invoke(command.Status);
					}
				});
		}

		private void EventSubmitNameFailed()
		{
			SocialViewStatusEventSignal.Dispatch(new SocialViewStatusParams(NameEntryView != null ? NameEntryView.gameObject : null, SocialViewLayer.NameEntry, SocialViewAction.FailureNimbleSubmitData));
		}

		private void EventSubmitNameSuccessful()
		{
			SocialViewStatusEventSignal.Dispatch(new SocialViewStatusParams(NameEntryView != null ? NameEntryView.gameObject : null, SocialViewLayer.NameEntry, SocialViewAction.Completed));
		}

		#endregion

	}
}
