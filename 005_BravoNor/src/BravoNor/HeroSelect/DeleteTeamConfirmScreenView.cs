/*
 * Relays the Yes and No presses of the delete-team confirmation to signals that
 * DeleteTeamConfirmScreenViewMediator listens to.
 */
using BravoNor.Common;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace BravoNor.HeroSelect
{
	public class DeleteTeamConfirmScreenView : View
	{
		public Signal OnYesPressedSignal = new Signal();
		public Signal OnNoPressedSignal = new Signal();

		public void OnYesPressed()
		{
			this.OnYesPressedSignal.Dispatch();
		}

		public void OnNoPressed()
		{
			this.OnNoPressedSignal.Dispatch();
		}
	}
}
