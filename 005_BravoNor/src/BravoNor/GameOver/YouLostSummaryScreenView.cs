/*
 * Exposes the you-lost summary screen's play-again and return-to-HQ buttons and turns their press
 * handlers into signals.
 */
using strange.extensions.signal.impl;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace BravoNor.GameOver {
	public class YouLostSummaryScreenView : View {
		
		public GameObject PlayAgainButton;
		public GameObject ReturnToHqButton;

		public Signal PlayAgainButtonPressedSignal = new Signal ();
		public Signal ReturnToHqButtonPressedSignal = new Signal ();
		
		public void HandlePlayAgainButtonPressed() {
			PlayAgainButtonPressedSignal.Dispatch ();
		}
		
		public void HandleReturnToHqButtonPressed() {
			ReturnToHqButtonPressedSignal.Dispatch ();
		}
	}
}
