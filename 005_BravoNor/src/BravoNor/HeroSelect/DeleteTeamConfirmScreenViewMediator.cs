/*
 * Handles the delete-team confirmation. No pops this screen, and Yes dispatches
 * CustomDeckDeletedSignal, which DeckChoiceScreenViewMediator handles by popping screens, deleting
 * the deck and rebuilding its buttons.
 */
using BravoNor.Common;
using strange.extensions.mediation.impl;

namespace BravoNor.HeroSelect
{
	public class DeleteTeamConfirmScreenViewMediator : Mediator
	{
		[Inject]
		public DeleteTeamConfirmScreenView View { private get; set; }

		[Inject]
		public ScreenLoader ScreenLoader { private get; set; }

		[Inject]
		public CustomDeckDeletedSignal CustomDeckDeletedSignal { private get; set; }

		public override void OnRegister()
		{
			base.OnRegister();
			View.OnYesPressedSignal.AddListener(this.OnYesPressed);
			View.OnNoPressedSignal.AddListener(this.OnNoPressed);
		}

		public override void OnRemove()
		{
			base.OnRemove();
			View.OnYesPressedSignal.RemoveListener(this.OnYesPressed);
			View.OnNoPressedSignal.RemoveListener(this.OnNoPressed);
		}

		private void OnNoPressed()
		{
			this.Dismiss();
		}

		private void OnYesPressed()
		{
			// Yes does not call Dismiss; closing is left to the signal's handler, which calls
			// PopScreensAndShowPrevious(1).
			this.CustomDeckDeletedSignal.Dispatch();
		}
		
		private void Dismiss()
		{
			this.ScreenLoader.PopScreensAndShowPrevious();
		}
	}
}
