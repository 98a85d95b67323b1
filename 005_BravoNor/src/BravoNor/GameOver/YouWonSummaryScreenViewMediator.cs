/*
 * Sends the you-won summary buttons to the game-over flow and sets which buttons show when
 * registered. Next battle finishes the flow with NextBattle and return finishes it with
 * ReturnToHq. A shared flag makes sure only the first press of either button is acted on.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using BravoNor.Progression;

namespace BravoNor.GameOver
{
	public class YouWonSummaryScreenViewMediator : Mediator
	{
		/// <summary>
		/// Set by whichever handler runs first and never reset, so a second press of either button
		/// does nothing.
		/// </summary>
		private bool ButtonPressAlreadyHandled = false;
		
		[Inject]
		public YouWonSummaryScreenView View
		{
			private get;
			set;
		}
		
		[Inject]
		public ProgressionUtility ProgressionUtility
		{
			private get;
			set;
		}
		
		[Inject]
		public GameOverFlowCoordinator GameOverFlowCoordinator
		{
			private get;
			set;
		}
		
		public override void OnRegister()
		{
			View.NextBattleButtonPressedSignal.AddListener(HandleNextBattleButtonPressed);
			View.ReturnToHqButtonPressedSignal.AddListener(HandleReturnToHqButtonPressed);
			
			// Next Battle shows only if the progression has another battle. Return shows if the
			// landing screen is reachable or no battle remains, so at least one of the two is
			// always visible. For example, with no next battle and no landing access, only Return
			// shows. Continue is always hidden.
			SetButtonVisibility(
				showNextBattleButton: ProgressionUtility.HasNextBattleInCurrentProgression(),
				showReturnToHqButton: ProgressionUtility.HasAccessToLandingScreen() ||
				                      !ProgressionUtility.HasNextBattleInCurrentProgression(),
				showContinueButton: false);
		}

		private void SetButtonVisibility(bool showNextBattleButton, bool showReturnToHqButton, bool showContinueButton)
		{
			View.NextBattleButton.SetActive(showNextBattleButton);
			View.ReturnToHqButton.SetActive(showReturnToHqButton);
			View.ContinueButton.SetActive(showContinueButton);
		}
		
		public override void OnRemove()
		{
			View.NextBattleButtonPressedSignal.RemoveListener(HandleNextBattleButtonPressed);
			View.ReturnToHqButtonPressedSignal.RemoveListener(HandleReturnToHqButtonPressed);
			base.OnRemove();
		}
		
		private void HandleNextBattleButtonPressed()
		{
			if (!ButtonPressAlreadyHandled) {
				ButtonPressAlreadyHandled = true;
				GameOverFlowCoordinator.FinishGameOverFlow(GameOverFlowFinalAction.NextBattle);
			}
		}
		
		private void HandleReturnToHqButtonPressed()
		{
			if (!ButtonPressAlreadyHandled) {
				ButtonPressAlreadyHandled = true;
				GameOverFlowCoordinator.FinishGameOverFlow(GameOverFlowFinalAction.ReturnToHq);
			}
		}
	}
}
