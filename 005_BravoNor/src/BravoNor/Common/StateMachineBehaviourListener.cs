/*
 * LateUpdate polls layer 0 of the animator every frame and compares the current state's short name
 * hash with last frame's. On a change it raises the exit actions of the old state, then the enter
 * actions of the new one. Actions are kept per id as combined delegates in two dictionaries. Raise
 * looks them up by both the state's short name hash and its tag hash.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BravoNor.Common
{
	/// <summary>
	/// Tells of its animator's state changes: an action registered for an id (a state's name hash
	/// or a tag hash) runs when a state with that name or tag is entered, or left. The animator is
	/// the one on this object unless SetAnimator names another.
	/// </summary>
	public class StateMachineBehaviourListener : MonoBehaviour
	{
		public class AnimatorEventArgs : EventArgs
		{
			public AnimatorStateInfo StateInfo;
		}

		private readonly Dictionary<int, EventHandler<AnimatorEventArgs>> EnterActions = new Dictionary<int, EventHandler<AnimatorEventArgs>>();
		private readonly Dictionary<int, EventHandler<AnimatorEventArgs>> ExitActions = new Dictionary<int, EventHandler<AnimatorEventArgs>>();
		private Animator Animator;
		/// <summary>
		/// This is null until the first frame with an animator, and again after SetAnimator. The
		/// next LateUpdate then raises only enter actions, with no exit for the earlier state.
		/// </summary>
		private AnimatorStateInfo? CurrentState;

		public void SetAnimator(Animator animator)
		{
			Animator = animator;
			CurrentState = null;
		}

		public void RegisterEnterAction(int id, EventHandler<AnimatorEventArgs> action)
		{
			Add(EnterActions, id, action);
		}

		public void RegisterExitAction(int id, EventHandler<AnimatorEventArgs> action)
		{
			Add(ExitActions, id, action);
		}

		public void UnRegisterEnterAction(int id, EventHandler<AnimatorEventArgs> action)
		{
			Remove(EnterActions, id, action);
		}

		public void UnRegisterExitAction(int id, EventHandler<AnimatorEventArgs> action)
		{
			Remove(ExitActions, id, action);
		}

		private static void Remove(Dictionary<int, EventHandler<AnimatorEventArgs>> actions, int id, EventHandler<AnimatorEventArgs> action)
		{
			EventHandler<AnimatorEventArgs> registered;
			if (actions.TryGetValue(id, out registered))
			{
				registered -= action;
				// Removing the last handler drops the id, so the dictionaries never hold null
				// entries.
				if (registered == null)
				{
					actions.Remove(id);
				}
				else
				{
					actions[id] = registered;
				}
			}
		}

		private static void Add(Dictionary<int, EventHandler<AnimatorEventArgs>> actions, int id, EventHandler<AnimatorEventArgs> action)
		{
			EventHandler<AnimatorEventArgs> registered;
			actions.TryGetValue(id, out registered);
			// For a new id, registered stays null, and null plus the action is just the action.
			actions[id] = registered + action;
		}

		private void LateUpdate()
		{
			if (Animator == null)
			{
				// Falls back to this object's own animator on each frame until one is found.
				Animator = GetComponent<Animator>();
				if (Animator == null)
				{
					return;
				}
			}
			AnimatorStateInfo state = Animator.GetCurrentAnimatorStateInfo(0);
			// For the same state, the stored info is refreshed but nothing is raised. A state left
			// and re-entered between two polls therefore goes unnoticed.
			if (CurrentState.HasValue && CurrentState.Value.shortNameHash == state.shortNameHash)
			{
				CurrentState = state;
				return;
			}
			if (CurrentState.HasValue)
			{
				Raise(ExitActions, CurrentState.Value);
			}
			CurrentState = state;
			Raise(EnterActions, state);
		}

		private void Raise(Dictionary<int, EventHandler<AnimatorEventArgs>> actions, AnimatorStateInfo state)
		{
			AnimatorEventArgs args = new AnimatorEventArgs { StateInfo = state };
			EventHandler<AnimatorEventArgs> action;
			if (actions.TryGetValue(state.shortNameHash, out action))
			{
				action(this, args);
			}
			// When the tag hash equals the name hash, those actions have already run, so they are
			// not called twice.
			if (state.tagHash != state.shortNameHash && actions.TryGetValue(state.tagHash, out action))
			{
				action(this, args);
			}
		}
	}
}
