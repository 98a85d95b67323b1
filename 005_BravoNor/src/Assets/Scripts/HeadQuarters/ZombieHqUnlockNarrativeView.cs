/*
 * Passes the end of the narrative animation on to the rest of the app: Awake subscribes to the
 * animation listener's completion event, and the handler dispatches the injected DoneSignal.
 */
using strange.extensions.mediation.impl;
using System;
using BravoNor.Common;

namespace Assets.Scripts.HeadQuarters
{
	internal class ZombieHqUnlockNarrativeView : View
	{
		public AnimationEventListener AnimationEventListener;

		[Inject]
		public ZombieHqUnlockNarrativeDoneSignal DoneSignal
		{
			private get;
			set;
		}

		protected override void Awake()
		{
			// If no listener is assigned, nothing subscribes, so DoneSignal is never dispatched by
			// this view.
			if(null != AnimationEventListener)
			{
				AnimationEventListener.AnimationComplete += OnNarrativeAnimationComplete;
			}

			base.Awake();
		}

		private void OnNarrativeAnimationComplete(object sender, EventArgs e)
		{
			DoneSignal.Dispatch();
		}
	}
}
