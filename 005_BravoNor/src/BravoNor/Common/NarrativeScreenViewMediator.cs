using strange.extensions.mediation.impl;

namespace BravoNor.Common
{
	/// <summary>
	/// Base of the narrative screens' mediators: HandleDone runs when the narrative is done.
	/// </summary>
	public abstract class NarrativeScreenViewMediator : Mediator
	{
		public override void OnRegister()
		{
			GetView().DoneSignal.AddListener(HandleDone);
		}

		public override void OnRemove()
		{
			GetView().DoneSignal.RemoveListener(HandleDone);
		}

		protected abstract void HandleDone();

		protected abstract NarrativeScreenView GetView();
	}
}
