using BravoNor.Common;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.Quests
{
	/// <summary>
	/// A quest popup, hidden until played: its animation slides it in, then it completes by itself,
	/// or, with TapToContinue, when it is tapped.
	/// </summary>
	public class QuestPopupView : MonoBehaviour
	{
		/// <summary>
		/// The tag of the animator's state reached once the popup is in.
		/// </summary>
		private static readonly AnimationParameter Shown = new AnimationParameter { Name = "Shown" };

		public QuestPanelView Panel;
		public Image RewardImage;
		public Animator Animator;
		public StateMachineBehaviourListener StateMachineBehaviourListener;
		public bool TapToContinue;

		public readonly Signal CompleteSignal = new Signal();

		private bool Completed;

		public void Play()
		{
			gameObject.SetActive(true);
			StateMachineBehaviourListener.SetAnimator(Animator);
			StateMachineBehaviourListener.RegisterEnterAction(Shown.Id, HandleShown);
			Animator.Play("SlideIn");
		}

		private void HandleShown(object sender, StateMachineBehaviourListener.AnimatorEventArgs args)
		{
			if (!TapToContinue)
			{
				Complete();
			}
		}

		/// <summary>
		/// Called by the popup's button.
		/// </summary>
		public void HandleTapped()
		{
			if (TapToContinue)
			{
				Complete();
			}
		}

		private void Complete()
		{
			if (Completed)
			{
				return;
			}
			Completed = true;
			StateMachineBehaviourListener.UnRegisterEnterAction(Shown.Id, HandleShown);
			CompleteSignal.Dispatch();
		}
	}
}
