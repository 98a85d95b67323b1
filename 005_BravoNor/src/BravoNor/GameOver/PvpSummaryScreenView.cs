/*
 * Exposes the PvP summary screen's two buttons and turns their press handlers into signals for a
 * mediator to listen to.
 */
using strange.extensions.signal.impl;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace BravoNor.GameOver {
	public class PvpSummaryScreenView : View {
		
		public GameObject NewBattleButton;
		public GameObject ExitButton;

		public Signal NewBattleButtonPressedSignal = new Signal ();
		public Signal ExitButtonPressedSignal = new Signal ();
		
		public void HandleNewBattleButtonPressed() {
			NewBattleButtonPressedSignal.Dispatch ();
		}
		public void HandleExitButtonPressed() {
			ExitButtonPressedSignal.Dispatch ();
		}
		
	}
}
