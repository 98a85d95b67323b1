/*
 * Holds the you-won summary screen's buttons and turns the next-battle and return-to-HQ presses
 * into signals. ContinueButton has no signal here.
 */
using strange.extensions.signal.impl;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace BravoNor.GameOver
{
	public class YouWonSummaryScreenView : View
	{
		public GameObject NextBattleButton;
		public GameObject ReturnToHqButton;
		public GameObject ContinueButton;

		public Signal NextBattleButtonPressedSignal = new Signal();
		public Signal ReturnToHqButtonPressedSignal = new Signal();

		public void HandleNextBattleButtonPressed()
		{
			NextBattleButtonPressedSignal.Dispatch();
		}

		public void HandleReturnToHqButtonPressed()
		{
			ReturnToHqButtonPressedSignal.Dispatch();
		}
	}
}
