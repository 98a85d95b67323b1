/*
 * Connects the PvP summary view's button signals to the game-over flow. New battle finishes the
 * flow with StartNewPvpGame, and exit finishes it with ReturnToHq. Listeners are added in
 * OnRegister and removed in OnRemove, so the mediator stops reacting once it is removed.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using BravoNor.Progression;

namespace BravoNor.GameOver {
	public class PvpSummaryScreenViewMediator : Mediator {
		
		[Inject]
		public PvpSummaryScreenView View
		{
			private get;
			set;
		}
		
		[Inject]
		public GameOverFlowCoordinator FlowCoordinator
		{
			private get;
			set;
		}
 
 
		
		public override void OnRegister() {
			View.ExitButtonPressedSignal.AddListener(HandleExitButtonPressed);
			View.NewBattleButtonPressedSignal.AddListener(HandleNewBattleButtonPressed);
		}
		
		public override void OnRemove() {
			View.ExitButtonPressedSignal.RemoveListener(HandleExitButtonPressed);
			View.NewBattleButtonPressedSignal.RemoveListener(HandleNewBattleButtonPressed);
		}

		private void HandleNewBattleButtonPressed() {
			FlowCoordinator.FinishGameOverFlow(GameOverFlowFinalAction.StartNewPvpGame);
		}

		private void HandleExitButtonPressed() {
			FlowCoordinator.FinishGameOverFlow(GameOverFlowFinalAction.ReturnToHq);
		}
	}
}
