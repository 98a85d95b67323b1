/*
 * Checks a custom deck's card counts in a fixed order, then either shows a popup or runs the
 * caller's success callback. The main deck must hold 40 to 60 cards; if not, the team-too-small
 * popup offers the autofill and edit callbacks. After that, fewer than 4 superpowers brings up the
 * same popup for superpowers. A main deck of 41 to 60 cards brings up a yes/no confirmation whose
 * Yes runs noErrorAction. A deck of exactly 40 cards with 4 or more superpowers calls
 * noErrorAction directly.
 */
using System;
using BravoNor.Common;
using BravoNor.Core.Utilities;

namespace BravoNor.HeroSelect
{
	public class CustomDeckValidator
	{
		[Inject]
		public ShowGenericYesNoMessageBoxSignal ShowGenericYesNoMessageBoxSignal { private get; set; }

		[Inject]
		public ShowTeamTooSmallSignal ShowTeamTooSmallSignal { private get; set; }

		public void ValidateCustomDeck(
			DeckData customDeckData,
			Action autoFillAction,
			Action editTeamAction,
			Action noErrorAction)
		{
			// This check runs first, so a deck that fails both checks reports teammates. A 61-card
			// deck also goes to this popup.
			if (IsInvalidMainDeck(customDeckData))
			{
				ShowTeamTooSmallPopup(
					TeamTooSmallBoxParameters.MissingDeckComponent.Teammates,
					customDeckData,
					autoFillAction,
					editTeamAction);
			}
			else if (customDeckData.SuperpowerPoolCardIds.Count < 4)
			{
				ShowTeamTooSmallPopup(
					TeamTooSmallBoxParameters.MissingDeckComponent.Superpowers,
					customDeckData,
					autoFillAction,
					editTeamAction);
			}
			else if (customDeckData.MainDeckCardIds.Count > 40)
			{
				WarnAboutDeckSize(noErrorAction);
			}
			else
			{
				noErrorAction();
			}
		}

		private bool IsInvalidMainDeck(DeckData customDeckData)
		{
			var size = customDeckData.MainDeckCardIds.Count;
			// Worked example: 39 and 61 return true, while 40 and 60 return false.
			return size < 40 || size > 60;
		}

		private void ShowTeamTooSmallPopup(
			TeamTooSmallBoxParameters.MissingDeckComponent missingDeckComponent,
			DeckData customDeckData,
			Action autoFillAction,
			Action editTeamAction)
		{
			TeamTooSmallBoxParameters parameters = new TeamTooSmallBoxParameters
			{
				TheMissingDeckComponent = missingDeckComponent,
				OnAutofillPressed = autoFillAction,
				OnEditTeamPressed = editTeamAction
			};

			// The count shown comes from the list the failure is about; any other enum value
			// leaves NumCardsCurrentlyInDeck at its default.
			switch (missingDeckComponent)
			{
				case TeamTooSmallBoxParameters.MissingDeckComponent.Teammates:
					parameters.NumCardsCurrentlyInDeck = customDeckData.MainDeckCardIds.Count;
					break;
				case TeamTooSmallBoxParameters.MissingDeckComponent.Superpowers:
					parameters.NumCardsCurrentlyInDeck = customDeckData.SuperpowerPoolCardIds.Count;
					break;
			}

			ShowTeamTooSmallSignal.Dispatch(parameters);
		}


		/// <summary>
		/// Only the Yes handler is set, so declining runs none of the validator's callbacks.
		/// </summary>
		private void WarnAboutDeckSize(Action ignoreWarningAction)
		{
			ShowGenericYesNoMessageBoxSignal.Dispatch(
				new GenericYesNoMessageBoxParameters
				{
					MessageBoxName = "ConfirmBigDeck",
					MessageText = "CONFIRM_BIG_DECK",
					OnYesButtonTapped = ignoreWarningAction
				}
			);
		}
	}
}
