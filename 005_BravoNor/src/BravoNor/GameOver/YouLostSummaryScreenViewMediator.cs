/*
 * Sends the you-lost summary buttons to the game-over flow, finishing it with PlayAgain or
 * ReturnToHq. It hides the return button when the player cannot reach the landing screen.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using BravoNor.Progression;

namespace BravoNor.GameOver {
	public class YouLostSummaryScreenViewMediator : Mediator {

        /// <summary>
        /// Shared by both handlers, so only the first press of either button finishes the flow.
        /// Later presses, including of the other button, are ignored, and the flag is never reset.
        /// </summary>
        private bool ButtonPressAlreadyHandled = false;

		[Inject]
		public YouLostSummaryScreenView View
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
		public GameOverFlowCoordinator GameOverFlowCoordinator {
			private get;
			set;
		}
		
		public override void OnRegister() {
			View.PlayAgainButtonPressedSignal.AddListener(HandlePlayAgainButtonPressed);
			View.ReturnToHqButtonPressedSignal.AddListener(HandleReturnToHqButtonPressed);

		    // Without landing screen access, only Play Again stays visible.
		    if (!ProgressionUtility.HasAccessToLandingScreen())
		    {
		        DisableReturnToHqButton();
		    }
		}

        public override void OnRemove() {
            View.PlayAgainButtonPressedSignal.RemoveListener(HandlePlayAgainButtonPressed);
            View.ReturnToHqButtonPressedSignal.RemoveListener(HandleReturnToHqButtonPressed);
            base.OnRemove();
        }

	    private void DisableReturnToHqButton()
	    {
	        View.ReturnToHqButton.SetActive(false);
	    }

	    private void HandlePlayAgainButtonPressed()
        {
	        if (ButtonPressAlreadyHandled) {
		        return;
	        }

	        ButtonPressAlreadyHandled = true;
            GameOverFlowCoordinator.FinishGameOverFlow(GameOverFlowFinalAction.PlayAgain);
        }

	    private void HandleReturnToHqButtonPressed()
	    {
		    if (ButtonPressAlreadyHandled) {
		        return;
	        }

	        ButtonPressAlreadyHandled = true;
            GameOverFlowCoordinator.FinishGameOverFlow(GameOverFlowFinalAction.ReturnToHq);
	    }
    }
}
