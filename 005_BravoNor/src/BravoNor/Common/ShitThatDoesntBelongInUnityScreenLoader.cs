/*
 * Turns the Escape key, which Unity reports for the Android back button, into one navigation
 * action per press. Update counts key-downs minus key-ups, acts only on the first frame that count
 * is nonzero, and re-arms when it falls back to zero; OnApplicationPause corrects the count after
 * a resume. A press goes first to SocialService, then to an animating VersusScreenView or an
 * expanded ExpandingPickerView. Otherwise the AndroidBackButtonHandler under the top screen's root
 * chooses what ScreenLoader does.
 */
using UnityEngine;
using UnityEngine.UI;
using BravoNor.UI;
using BravoNor.HeroSelect;
using BravoNor.Social;
using BravoNor.VersusScreen;

namespace BravoNor.Common
{
	public class ShitThatDoesntBelongInUnityScreenLoader : strange.extensions.mediation.impl.View
	{
		[Inject]
		public ScreenLoader ScreenLoader { private get; set; }

		[Inject]
		public SocialService SocialService { private get; set; }

		private bool EscapeKeyHandled = false;
		/// <summary>
		/// Key-downs minus key-ups: a press takes it to 1 and acts once, and the key-up returns it
		/// to 0, which re-arms the handler.
		/// </summary>
		private int EscapeKeyDownCounter = 0;
		private bool FirstWake = true;

		public void Update()
		{
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				EscapeKeyDownCounter++;
			}

			if (Input.GetKeyUp(KeyCode.Escape))
			{
				EscapeKeyDownCounter--;
			}

			if (EscapeKeyDownCounter == 0 && Input.GetKey(KeyCode.Escape))
			{
				EscapeKeyHandled = false;
				return;
			}

			if (EscapeKeyDownCounter == 0)
			{
				EscapeKeyHandled = false;
				return;
			}

			// Every later frame of the same hold stops here, so one press performs at most one
			// action.
			if (EscapeKeyHandled)
			{
				return;
			}

			EscapeKeyHandled = true;

			// we sometimes get this counter out of sync with Android, if we're recovering from an application
			// pausing/resuming (Android seems to eat the key up event e.g. back button) we can get out of sync, and so
			// simply use a guard to ensure it is an absolute bare minimum of 1
			if (EscapeKeyDownCounter < 0)
			{
				EscapeKeyDownCounter = 1;
			}

			// An open social view takes the press first.
			if (SocialService.HandleAndroidBackButton())
			{
				return;
			}

			GameObject rootGameObject;
			// With an empty stack the scene object named ApplicationRoot is searched instead, and
			// if that is missing too the press does nothing.
			ScreenRequest screenRequest = ScreenLoader.GetTopScreen();
			if (screenRequest == null)
			{
				rootGameObject = GameObject.Find("ApplicationRoot");
				if (rootGameObject == null)
				{
					return;
				}
			}
			else
			{
				rootGameObject = screenRequest.RootGameObject;
			}

			// Without an AndroidBackButtonHandler the press is consumed silently, so the versus
			// and expander checks below also depend on one.
			var backButtonHandler = rootGameObject.GetComponentInChildren<AndroidBackButtonHandler>();
			if (backButtonHandler == null)
			{
				return;
			}
				
			if (HandleVersusScreen(rootGameObject))
			{
				return;
			}

			if (HandleExpanderView(rootGameObject))
			{
				return;
			}
				
			switch (backButtonHandler.BackButtonBehaviour)
			{
				case BackButtonBehaviour.MinimizeApp:
					// Calls Android's moveTaskToBack on the current Unity activity, sending the
					// app to the background rather than closing it.
					var activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
					activity.Call<bool>("moveTaskToBack", true);
					break;
				case BackButtonBehaviour.ClosePopUp:
					ScreenLoader.PopScreens(1);
					break;
				case BackButtonBehaviour.GoToPreviousScreen:
					ScreenLoader.PopScreens(1);
					break;
				case BackButtonBehaviour.PromptDeleteDialog:
					PromptDeleteDialog(rootGameObject);
					break;
				case BackButtonBehaviour.PopToScreenName:
					ScreenLoader.PopToScreen(backButtonHandler.ScreenName);
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Only resumes matter here: the first only clears FirstWake, and on later ones a counter
		/// stuck at 1 is lowered to 0 so the next press is handled.
		/// </summary>
		public void OnApplicationPause(bool pause)
		{
			if (pause)
			{
				return;
			}

			if (FirstWake)
			{
				FirstWake = false;
			}
			else if (EscapeKeyDownCounter == 1)
			{
				EscapeKeyDownCounter -= 1;
			}
		}

		private void PromptDeleteDialog(GameObject rootGameObject)
		{
			var teamBuilder = rootGameObject.GetComponentInChildren<TeamBuilderScreenView>();
			if (teamBuilder != null)
			{
				teamBuilder.OnTrashButtonTapped();
			}
		}

		private bool HandleExpanderView(GameObject rootGameObject)
		{
			var expander = rootGameObject.GetComponentInChildren<ExpandingPickerView>();
			if (expander == null)
			{
				return false;
			}

			if (!expander.GetIsExpanded())
			{
				return false;
			}

			expander.Collapse();
			return true;
		}

		private bool HandleVersusScreen(GameObject rootGameObject)
		{
			var versusScreen = rootGameObject.GetComponentInChildren<VersusScreenView>();
			if (versusScreen == null)
			{
				return false;
			}
			return versusScreen.GetIsAnimating();
		}
	}
}
