/*
 * Keeps named states, each holding a value of type T and an action run on entry, and tracks which
 * name is current. Set registers or replaces an entry. TransitionTo switches the current name and
 * runs that entry's action. GetCurrentState returns the current entry's value. Looking up an unset
 * or unknown name raises MissingStateException.
 */
using System;
using System.Collections.Generic;

namespace BravoNor.Multiplayer.Networking
{
    public class BasicStateMachine<T>
    {
        private readonly Dictionary<string, StateAndTransitionAction<T>> States = new Dictionary<string, StateAndTransitionAction<T>>();
        private string CurrentState;

        public virtual void TransitionTo(string state)
        {
            // The name is stored before the lookup. An unknown name therefore still becomes
            // current, and later GetCurrentState calls keep throwing until a valid transition or
            // Clear.
            CurrentState = state;
            GetCurrentStateAndAction().TransitionAction.Invoke();
        }

        private StateAndTransitionAction<T> GetCurrentStateAndAction()
        {
            try
            {
                return States[CurrentState];
            }
            catch (Exception e)
            {
                throw new MissingStateException("cannot transition to invalid or missing state: " + e.Message);
            }
        }

        public virtual void Set(string stateName, T state)
        {
            Set(stateName, state, () => { });
        }

        public virtual T GetCurrentState()
        {
            return GetCurrentStateAndAction().State;
        }

        public virtual void Clear()
        {
            CurrentState = null;
            States.Clear();
        }

        public virtual void Set(string stateName, T state, Action transitionAction)
        {
            var newStateAndAction = new StateAndTransitionAction<T>
            {
                State = state,
                TransitionAction = transitionAction
            };
            States[stateName] = newStateAndAction;
        }
    }
}
