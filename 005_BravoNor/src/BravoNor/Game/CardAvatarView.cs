using BravoNor.Common;
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.Game
{
	/// <summary>
	/// A card's model on the board: its animator, the events its animations send and the
	/// listener of its animator's states.
	/// </summary>
	public interface CardAvatarView
	{
		Animator GetAnimator();

		void SetTrigger(AnimationParameter trigger);

		Signal<AnimationEventData> GetAnimationEventSignal();

		StateMachineBehaviourListener GetStateChangeListener();
	}
}
