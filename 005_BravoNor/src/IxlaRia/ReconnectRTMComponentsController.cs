using System.Collections;
using System.Collections.Generic;
using strange.extensions.signal.impl;
using UnityEngine;
using BravoNor.Engine.Utilities;

namespace IxlaRia
{
	/// <summary>
	/// Controller that takes care of reconnecting the RTM components. It keeps track of which components
	/// reconnected and which ones did not. It also sets the flags correctly
	/// </summary>
	public class ReconnectRTMComponentsController
	{
		#region Injections
		[Inject]
		public ReconnectNotificationServiceSignal ReconnectNotificationServiceSignal { get; set;}
		[Inject]
		public ReconnectPresenceServiceSignal ReconnectPresenceServiceSignal { get; set;}
		[Inject]
		public InitiateReconnectServicesSignal InitiateReconnectSignal { get; set;}
		[Inject]
		public RetryMessagingServiceReconnectSignal RetryMessagingServiceReconnectSignal { get; set;}
		[Inject]
		public IRoutineRunner RoutineRunner { get; set; }
		#endregion

		/// <summary>
		/// While true, further connection-lost reports are ignored. Only OnConnectionsRestored
		/// clears it.
		/// </summary>
		private bool IsReconnecting;

		/// <summary>
		/// These fields are shared by all three retry paths, so a failure in one service continues
		/// the backoff left by another.
		/// </summary>
		private int RetryAttemptCount = 0;
		private float WaitTime = 0.5f;
		private float InitialWaitTime = 0.5f;
		private float RetryWaitTimeIncrement = 1.5f;
		private int MaxRetryAttempts = 10; // after 10 attempts, we reset the WaitTime back to InitialWaitTime
		
		public ReconnectRTMComponentsController()
		{
		}

		public void OnSocketConnectionLost()
		{
			if (!IsReconnecting)
			{
				IxlaRiaLog.Log("=> Attempting to restore all connections");

				// Track that we're currently in the process of reconnecting so that we don't make unnecessary calls
				IsReconnecting = true;

				InitiateReconnectSignal.Dispatch();
			}
			else
			{
				IxlaRiaLog.Log("=> Socket connection lost but can't reconnect since the IsReconnecting flag is currently set to TRUE");
			}
		}

		/// <summary>
		/// All APIs needed to restore the connections are out of the way
		/// Now set the IsReconnecting flag back fot HOT faster connecting if needed
		/// </summary>
		public void OnConnectionsRestored()
		{
			IxlaRiaLog.Log("=> All connections restored. Setting the IsReconnecting flag to false");
			
			IsReconnecting = false;
		}

		/// <summary>
		/// Retries the notifications service after a waiting period has passed
		/// </summary>
		public void RetryReconnectNotificationsService()
		{
			IxlaRiaLog.Log("=> RetryReconnectNotificationsService");

			CalculateRetryWaitTime();

			// The delay is passed by value, so later changes to WaitTime do not affect a coroutine
			// already waiting.
			RoutineRunner.StartCoroutine(RetryConnectToNotificationsServiceAfterDelay(WaitTime));
		}

		private IEnumerator RetryConnectToNotificationsServiceAfterDelay(float delay)
		{
			IxlaRiaLog.Log("=> RetryConnectToNotificationsServiceAfterDelay");

			yield return new UnityEngine.WaitForSeconds(delay);

			ReconnectNotificationServiceSignal.Dispatch();
		}

		/// <summary>
		/// Retries the presence service after a waiting period has passed
		/// </summary>
		public void RetryReconnectPresenceService()
		{
			IxlaRiaLog.Log("=> RetryReconnectPresenceService");

			CalculateRetryWaitTime();

			RoutineRunner.StartCoroutine(RetryConnectToPresenceServiceAfterDelay(WaitTime));
		}

		private IEnumerator RetryConnectToPresenceServiceAfterDelay(float delay)
		{
			IxlaRiaLog.Log("=> RetryConnectToPresenceServiceAfterDelay");

			yield return new UnityEngine.WaitForSeconds(delay);

			ReconnectPresenceServiceSignal.Dispatch();
		}

		/// <summary>
		/// Retries the messaging service after a waiting period has passed
		/// </summary>
		public void RetryReconnectToMessagingService()
		{
			IxlaRiaLog.Log("=> RetryReconnectToMessagingService");

			CalculateRetryWaitTime();

			RoutineRunner.StartCoroutine(RetryConnectToMessagingServiceAfterDelay(WaitTime));
		}

		private IEnumerator RetryConnectToMessagingServiceAfterDelay(float delay)
		{
			IxlaRiaLog.Log("=> RetryConnectToMessagingServiceAfterDelay");

			yield return new UnityEngine.WaitForSeconds(delay);

			// A messaging retry re-dispatches the initiate signal. This reruns the whole sequence
			// rather than only the messaging step, and IsReconnecting stays true meanwhile.
			InitiateReconnectSignal.Dispatch();
		}

		/// <summary>
		/// Resets the retry delay and attempts.
		/// Either because it was resetted due to exceeding the limit
		/// or because a reconnect component was connected successfully
		/// </summary>
		public void ResetRetryDelayAndAttempts()
		{
			WaitTime = InitialWaitTime;
			RetryAttemptCount = 0;

			IxlaRiaLog.Log("=> ResetRetryDelayAndAttempts:: WaitTime: " + WaitTime);
		}

		/// <summary>
		/// Each call multiplies the delay by 1.5, giving 0.75, 1.125, 1.69 s and so on, up to about
		/// 28.8 s on attempt 10. The 11th call resets to 0.5 s with a count of 0, then multiplies,
		/// giving 0.75 s again.
		/// </summary>
		private void CalculateRetryWaitTime()
		{
			RetryAttemptCount++;

			IxlaRiaLog.Log("=> CalculateRetryWaitTime:: RetryAttemptCount: " + RetryAttemptCount);

			if (RetryAttemptCount > MaxRetryAttempts)
			{
				IxlaRiaLog.Log("=> CalculateRetryWaitTime:: RetryAttemptCount is greater than MaxRetryAttempts");
				
				ResetRetryDelayAndAttempts();
			}

			WaitTime = WaitTime * RetryWaitTimeIncrement;

			IxlaRiaLog.Log("=> CalculateRetryWaitTime:: WaitTime" + WaitTime);
		}
	}
}
