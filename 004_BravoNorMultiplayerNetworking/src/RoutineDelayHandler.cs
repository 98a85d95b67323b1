/*
 * Delay creates a DelayCancelable, starts Wait on the injected RoutineRunner and returns the
 * cancelable at once, so the caller and the coroutine share that one object. Cancel only sets
 * IsCancelled, which Wait reads a single time, after the wait has passed.
 */
using System;
using System.Collections;
using BravoNor.Engine.Utilities;
using UnityEngine;

namespace BravoNor.Multiplayer.Networking
{
    /// <summary>
    /// Waits in game time on a coroutine, then runs the action on the main thread unless the wait
    /// was cancelled.
    /// </summary>
    public class RoutineDelayHandler : CancelableDelayHandler
    {
        [Inject]
        public IRoutineRunner RoutineRunner { private get; set; }

        public Cancelable Delay(float seconds, Action onCompletion)
        {
            var delay = new DelayCancelable();
            RoutineRunner.StartCoroutine(Wait(seconds, onCompletion, delay));
            return delay;
        }

        private static IEnumerator Wait(float seconds, Action onCompletion, DelayCancelable delay)
        {
            yield return new WaitForSeconds(seconds);
            // Cancelling does not stop the coroutine; it still waits the full time and then only
            // skips the action.
            if (!delay.IsCancelled)
            {
                onCompletion();
            }
        }

        private class DelayCancelable : Cancelable
        {
            public bool IsCancelled;

            public bool IsRetrying
            {
                // A plain delay never retries, so this is always false.
                get { return false; }
            }

            public void Cancel()
            {
                IsCancelled = true;
            }
        }
    }
}
