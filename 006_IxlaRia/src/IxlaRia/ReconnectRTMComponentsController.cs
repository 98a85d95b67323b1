/*
 * Holds the shared state of the real-time service reconnect chain: a reconnecting flag, plus one
 * retry delay and attempt count used by all three services. OnSocketConnectionLost starts the
 * chain once and ignores further losses until OnConnectionsRestored clears the flag. Each
 * RetryReconnect method lengthens the delay, then starts a coroutine that waits and redispatches
 * the signal for that service. Messaging retries go through InitiateReconnectSignal, which does
 * not check the flag. ResetRetryDelayAndAttempts returns the delay to its start and runs after
 * messaging and presence reconnect.
 */
using Carrot;
using strange.extensions.signal.impl;
using System.Collections;
using UnityEngine;

namespace IxlaRia
{
    public class ReconnectRTMComponentsController
    {
        [Inject]
        public ReconnectNotificationServiceSignal ReconnectNotificationServiceSignal { get; set; }

        [Inject]
        public ReconnectPresenceServiceSignal ReconnectPresenceServiceSignal { get; set; }

        [Inject]
        public InitiateReconnectServicesSignal InitiateReconnectSignal { get; set; }

        [Inject]
        public RetryMessagingServiceReconnectSignal RetryMessagingServiceReconnectSignal { get; set; }

        [Inject]
        public IRoutineRunner RoutineRunner { get; set; }

        /// <summary>
        /// True from the first socket loss until OnConnectionsRestored; it stops a second chain
        /// from starting.
        /// </summary>
        private bool IsReconnecting = false;
        private int RetryAttemptCount = 0;

        /// <summary>
        /// Current delay in seconds, shared by all three services' retries. It grows by
        /// RetryWaitTimeIncrement on each retry.
        /// </summary>
        private float WaitTime = 0.5f;
        private float InitialWaitTime = 0.5f;
        private float RetryWaitTimeIncrement = 1.5f;
        /// <summary>
        /// Past this many retries, the delay and count are reset instead of growing further.
        /// </summary>
        private int MaxRetryAttempts = 10;

        public void OnSocketConnectionLost()
        {
            if (!IsReconnecting)
            {
                IxlaRiaLog.Log("=> Attempting to restore all connections");
                IsReconnecting = true;

                // ReconnectBinder routes this to ReconnectMessagingServiceCommand. The flag is set
                // first, so a loss during the reconnect is only logged.
                InitiateReconnectSignal.Dispatch();
            }
            else
            {
                IxlaRiaLog.Log("=> Socket connection lost but can't reconnect since the IsReconnecting flag is currently set to TRUE");
            }
        }

        /// <summary>
        /// Called when the connection to all 3 components has been restored
        /// </summary>
        public void OnConnectionsRestored()
        {
            IxlaRiaLog.Log("=> All connections restored. Setting the IsReconnecting flag to false");
            IsReconnecting = false;
        }

        public void RetryReconnectNotificationsService()
        {
            IxlaRiaLog.Log("=> RetryReconnectNotificationsService");
            CalculateRetryWaitTime();
            // The delay is computed before the coroutine starts, so this retry waits the new,
            // longer time.
            RoutineRunner.StartCoroutine(RetryConnectToNotificationsServiceAfterDelay(WaitTime));
        }

        private IEnumerator RetryConnectToNotificationsServiceAfterDelay(float delay)
        {
            IxlaRiaLog.Log("=> RetryConnectToNotificationsServiceAfterDelay");
            yield return new WaitForSeconds(delay);
            ReconnectNotificationServiceSignal.Dispatch();
        }

        public void RetryReconnectPresenceService()
        {
            IxlaRiaLog.Log("=> RetryReconnectPresenceService");
            CalculateRetryWaitTime();
            RoutineRunner.StartCoroutine(RetryConnectToPresenceServiceAfterDelay(WaitTime));
        }

        private IEnumerator RetryConnectToPresenceServiceAfterDelay(float delay)
        {
            IxlaRiaLog.Log("=> RetryConnectToPresenceServiceAfterDelay");
            yield return new WaitForSeconds(delay);
            ReconnectPresenceServiceSignal.Dispatch();
        }

        public void RetryReconnectToMessagingService()
        {
            IxlaRiaLog.Log("=> RetryReconnectToMessagingService");
            CalculateRetryWaitTime();
            RoutineRunner.StartCoroutine(RetryConnectToMessagingServiceAfterDelay(WaitTime));
        }

        private IEnumerator RetryConnectToMessagingServiceAfterDelay(float delay)
        {
            IxlaRiaLog.Log("=> RetryConnectToMessagingServiceAfterDelay");
            yield return new WaitForSeconds(delay);
            InitiateReconnectSignal.Dispatch();
        }

        public void ResetRetryDelayAndAttempts()
        {
            WaitTime = InitialWaitTime;
            RetryAttemptCount = 0;
            IxlaRiaLog.Log("=> ResetRetryDelayAndAttempts:: WaitTime: " + WaitTime);
        }

        private void CalculateRetryWaitTime()
        {
            ++RetryAttemptCount;
            IxlaRiaLog.Log("=> CalculateRetryWaitTime:: RetryAttemptCount: " + RetryAttemptCount);
            
            // Example: starting at 0.5, retries wait 0.75, 1.125 and 1.6875 seconds, and so on,
            // reaching about 28.8 on the tenth. On the eleventh, the count exceeds 10 and both
            // values reset. The multiply below then gives 0.75 with the count left at 0.
            if(RetryAttemptCount > MaxRetryAttempts)
            {
                IxlaRiaLog.Log("=> CalculateRetryWaitTime:: RetryAttemptCount is greater than MaxRetryAttempts");
                ResetRetryDelayAndAttempts();
            }

            WaitTime *= RetryWaitTimeIncrement;
            IxlaRiaLog.Log("=> CalculateRetryWaitTime:: WaitTime" + WaitTime);
        }
    }
}
