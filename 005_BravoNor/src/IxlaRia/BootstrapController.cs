/*
 * Holds the shared bootstrap state: a connecting flag, set when a flow starts and cleared by the
 * done commands, and an exponential retry backoff. Each Retry method starts a coroutine that waits
 * the current WaitTime and then dispatches its signal. It then multiplies WaitTime by 1.5 for the
 * next call. All five retry paths share one delay and one attempt counter, so failures in
 * different services lengthen each other's waits. ResetRetryDelayAndAttempts puts the delay back
 * to 0.5 seconds and the count back to zero.
 */
using System.Collections;
using UnityEngine;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.injector.api;
using strange.extensions.signal.impl;
using BravoNor.Engine.Utilities;

namespace IxlaRia
{
    public class BootstrapController
    {
        private bool IsConnecting = false;
        private int RetryAttemptCount = 0;
        /// <summary>
        /// Delay before the next retry dispatch. It starts at InitialWaitTime and is multiplied by
        /// RetryWaitTimeIncrement after every retry.
        /// </summary>
        private float WaitTime = 0.5f;
        private float InitialWaitTime = 0.5f;
        private float RetryWaitTimeIncrement = 1.5f;
        /// <summary>
        /// Once the count passes this value, CalculateRetryWaitTime resets the backoff; retries do
        /// not stop.
        /// </summary>
        private int MaxRetryAttempts = 10;

        // Dependency injections.
        [Inject]
        public StartIdentityFlowSignal StartIdentityFlowSignal { get; set; }

        [Inject]
        public RetrySetupMessagingServiceSignal RetrySetupMessagingServiceSignal { get; set; }

        [Inject]
        public RetrySetupPresenceServiceSignal RetrySetupPresenceServiceSignal { get; set; }

        [Inject]
        public RetrySetupFriendNotificationsSignal RetrySetupFriendNotificationsSignal { get; set; }

        [Inject]
        public RetrySetupInboxNotificationsSignal RetrySetupInboxNotificationsSignal { get; set; }

        [Inject]
        public IRoutineRunner RoutineRunner { get; set; }

        public BootstrapController()
        {
        }

        public bool IsConnectionInProgress
        {
            get { return IsConnecting; }
        }

        /// <summary>
        /// Only sets the flag; calling it again while already connecting changes nothing.
        /// </summary>
        public void InitiateBootstrapFlow()
        {
            // We dont need to store the signals bac since bootstrap flow is now a sequence of commands
            if (!IsConnecting) {
                IsConnecting = true;
            }
        }

        /// <summary>
        /// Called by BootstrapDoneCommand and BootstrapSocialDisabledDoneCommand when a flow ends.
        /// </summary>
        public void OnBootstrapFlowComplete()
        {
            IsConnecting = false;
        }

        public void ResetRetryDelayAndAttempts()
        {
            WaitTime = InitialWaitTime;
            RetryAttemptCount = 0;

            RoutineRunner.StartCoroutine(WaitForAFrameAndReturn());
        }

        private IEnumerator WaitForAFrameAndReturn()
        {
            yield return new WaitForEndOfFrame();
        }

        private IEnumerator DispatchSignalAfterDelay(float delay, Signal signal)
        {
            // WaitForSeconds counts scaled time, so a Time.timeScale of zero holds the retry back
            // indefinitely.
            yield return new WaitForSeconds(delay);
            signal.Dispatch();
        }
            
        private void CalculateRetryWaitTime()
        {
            RetryAttemptCount++;

            // If we have exceeded the retry count, reset the wait time and retry attempts
            if (RetryAttemptCount > MaxRetryAttempts)
            {
                ResetRetryDelayAndAttempts();
            }
            // Example: the eleventh retry pushes the count to 11, the reset sets WaitTime to 0.5
            // and the count to 0, and this line then makes WaitTime 0.75.
            WaitTime = WaitTime * RetryWaitTimeIncrement;
            IxlaRiaLog.Log("WaitTime: " + WaitTime + " RetryAttemptCount " + RetryAttemptCount);
        }

        /// <summary>
        /// Every retry method below delays by the current WaitTime, then lengthens it for the next
        /// retry.
        /// </summary>
        public void RetryInitializeNimbleIdentity()
        {
            // The coroutine receives the current WaitTime before CalculateRetryWaitTime grows it.
            // Successive retries therefore wait 0.5, 0.75 and 1.125 seconds.
            RoutineRunner.StartCoroutine(DispatchSignalAfterDelay(WaitTime, StartIdentityFlowSignal));
            CalculateRetryWaitTime();
        }

        public void RetrySetupMessagingService()
        {
            RoutineRunner.StartCoroutine(DispatchSignalAfterDelay(WaitTime, RetrySetupMessagingServiceSignal));
            CalculateRetryWaitTime();
        }

        public void RetrySetupPresenceService()
        {
            RoutineRunner.StartCoroutine(DispatchSignalAfterDelay(WaitTime, RetrySetupPresenceServiceSignal));
            CalculateRetryWaitTime();
        }

        public void RetrySetupFriendsNotificationService()
        {
            RoutineRunner.StartCoroutine(DispatchSignalAfterDelay(WaitTime, RetrySetupFriendNotificationsSignal));
            CalculateRetryWaitTime();
        }

        public void RetrySetupInboxNotificationService()
        {
            RoutineRunner.StartCoroutine(DispatchSignalAfterDelay(WaitTime, RetrySetupInboxNotificationsSignal));
            CalculateRetryWaitTime();
        }
    }
}
