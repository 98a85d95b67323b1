/*
 * Mediator for the team-too-small popup. OnRegister subscribes to the view's two button signals
 * and to ConfigureTeamTooSmallPopupSignal, and OnRemove undoes each subscription. A configure
 * dispatch stores both callbacks and fills both texts from localized format strings chosen by the
 * missing component. A button press closes the popup with PopScreens(1), then runs its stored
 * callback if there is one.
 */
using BravoNor.Application;
using BravoNor.Utilities;
using System;

namespace BravoNor.Common
{
	public class TeamTooSmallPopupViewMediator : strange.extensions.mediation.impl.Mediator
	{
		[Inject]
		public TeamTooSmallPopupView View { private get; set; }

		[Inject]
		public ScreenLoader ScreenLoader { private get; set; }

		[Inject]
		public ConfigureTeamTooSmallPopupSignal ConfigureTeamTooSmallPopupSignal { private get; set; }

		[Inject]
		public LocalizationMapper LocalizationMapper { private get; set; }

		/// <summary>
		/// Both actions stay null until a configure dispatch arrives, so an earlier press only
		/// closes the popup.
		/// </summary>
		private Action AutoFillAction;

		private Action EditTeamAction;

		public override void OnRegister()
		{
			base.OnRegister();
			View.OnAutofillTeamPressedSignal.AddListener(HandleAutofillPressed);
			View.OnEditTeamPressedSignal.AddListener(HandleEditTeamPressed);
			this.ConfigureTeamTooSmallPopupSignal.AddListener(HandleConfigureSignal);
		}

		public override void OnRemove()
		{
			base.OnRemove();
			View.OnAutofillTeamPressedSignal.RemoveListener(HandleAutofillPressed);
			View.OnEditTeamPressedSignal.RemoveListener(HandleEditTeamPressed);
			this.ConfigureTeamTooSmallPopupSignal.RemoveListener(HandleConfigureSignal);
		}

		private void HandleConfigureSignal(TeamTooSmallBoxParameters parameters)
		{
			AutoFillAction = parameters.OnAutofillPressed;
			EditTeamAction = parameters.OnEditTeamPressed;

			HandleConfigureNumInDeckText(parameters);
			HandleMinimumRequiredText(parameters);
		}

		private void HandleConfigureNumInDeckText(TeamTooSmallBoxParameters parameters)
		{
			string key;
			switch(parameters.TheMissingDeckComponent)
			{
				case TeamTooSmallBoxParameters.MissingDeckComponent.Teammates:
					key = "YOU_HAVE_X_TEAMMATES";
					break;
				case TeamTooSmallBoxParameters.MissingDeckComponent.Superpowers:
					key = "YOU_HAVE_X_SUPERPOWERS";
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
			// NumCardsCurrentlyInDeck fills {0}; for example, Teammates with 25 cards puts 25 into
			// the translation of YOU_HAVE_X_TEAMMATES. Any other enum value throws before any text
			// is set.
			View.NumInDeckText.text = string.Format(LocalizationMapper.TranslateString(key), parameters.NumCardsCurrentlyInDeck);
		}

		private void HandleMinimumRequiredText(TeamTooSmallBoxParameters parameters)
		{
			// The numbers shown here are fixed literals passed as format arguments, not values
			// from parameters. The key declared in the Teammates case is in scope for the whole
			// switch, so the Superpowers case reassigns it.
			switch(parameters.TheMissingDeckComponent)
			{
				case TeamTooSmallBoxParameters.MissingDeckComponent.Teammates:
					string key = "YOU_NEED_AT_LEAST_X_TO_PLAY";
					View.MinimumRequiredText.text = string.Format(LocalizationMapper.TranslateString(key), 40, 60);
					break;
				case TeamTooSmallBoxParameters.MissingDeckComponent.Superpowers:
					key = "YOU_NEED_AT_LEAST_X_SUPERPOWERS";
					View.MinimumRequiredText.text = string.Format(LocalizationMapper.TranslateString(key), 4);
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		private void HandleEditTeamPressed()
		{
			// The popup is popped before the callback runs, and HandleAutofillPressed keeps the
			// same order.
			ScreenLoader.PopScreens(1);
			if (EditTeamAction != null)
			{
				EditTeamAction();
			}
		}

		private void HandleAutofillPressed()
		{
			ScreenLoader.PopScreens(1);
			if (AutoFillAction != null)
			{
				AutoFillAction();
			}
		}
	}
}
