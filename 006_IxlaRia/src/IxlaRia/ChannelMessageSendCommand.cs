/*
 * Sends a text message over a friend's chat channel and retries failed sends with growing delays.
 * Execute requests a reconnect when the record says the channel is closed, sends at once, and
 * retains the command so it outlives Execute. The send callback releases the command on success or
 * when retries run out. Otherwise it starts a coroutine through the injected routine runner, which
 * resends after a wait that doubles on each failure.
 */
using System;
using System.Collections;
using strange.extensions.command.impl;
using strange.extensions.signal.impl;
using UnityEngine;
using Carrot;
using BravoNor.Engine.Utilities;

namespace IxlaRia
{
	public class ChannelMessageSendCommand : strange.extensions.command.impl.Command
	{
		/// <summary>
		/// Retry state belongs to each command instance. WaitTime doubles before each retry, so the
		/// first retry waits 1 second, then 2, then 4.
		/// </summary>
		private int RetryCount = 0;
		private float WaitTime = 0.5f;
		private float RetryWaitTimeIncrement = 2.0f;

        [Inject] public FriendRecord FriendRecord {get; set;}
        [Inject] public string Message { get; set; }
        [Inject] public NimbleService_ChatService ChatService { private get; set; }
        [Inject] public IxlaRiaWrapper IxlaRiaWrapper { private get; set; }
        [Inject] public IRoutineRunner RoutineRunner { private get; set; }

		public ChannelMessageSendCommand ()
		{}

		public override void Execute()
		{
			if (!FriendRecord.IsConnectedToChatChannel)
			{
				// The reconnect request is fire and forget; the send below goes on the existing
				// channel without waiting for it.
				RequestReconnectChannel(FriendRecord.PersonaId);
			}

			RetryCount = 0;

			var chatMessage = new NimbleBridge_ChatMessage(Message);
			FriendRecord.ChatChannel.SendMessage(chatMessage, OnSendChannelMessageDone);
			// Retain keeps the command alive until a Release in the send callback.
			Retain();
		}

		/// <summary>
		/// Request that the other user creates a new channel with us by sending them a custom message.
		/// </summary>
		/// <param name="userId">Target user ID.</param>
		/// <param name="callback">Callback.</param>
		private void RequestReconnectChannel(string userId, Action<Carrot.Command> callback = null)
		{
			IxlaRiaLog.Log("==> Detected closed channel for user: " + userId + " requesting reconnect.");
			// Sends a custom message of the chat service's reconnect type;
			// CustomMessageReceivedCommand handles that type by creating a missing channel with
			// the sender.
			IxlaRiaWrapper.StartNimbleCommand(ChatService.ReconnectChannelMessageType, new NimbleCommands.NimbleCommand_SendChatMessage(userId, userId, ChatService.ReconnectChannelMessageType), callback);
		}

		private void OnSendChannelMessageDone(NimbleBridge_MessagingChannel channel, NimbleBridge_MessagingMessage message, NimbleBridge_Error response)
		{
			if (!NimbleErrorUtilities.IsSuccess (response))
			{
				IxlaRiaLog.LogError ("==> SendChannelMessage failed: " + NimbleErrorUtilities.ConvertToString (response));
				RetryCount++;

				// With a limit of N, up to N retries follow the first failure, and the failure
				// that pushes RetryCount past N releases the command.
				if (RetryCount <= GlobalValues.MAXIMUM_CHAT_MESSAGE_SEND_RETRY_LIMIT)
				{
					WaitTime = WaitTime * RetryWaitTimeIncrement;
					RoutineRunner.StartCoroutine (RetrySendMessageAfterDelay (WaitTime, channel, message));
				}
				else
				{
					IxlaRiaLog.LogError ("==> SendChannelMessage failed too many times. Not retrying anymore, message will be lost. " + ((NimbleBridge_ChatMessage)message).GetText ());
				    Release();
				}
			}
			else
			{
                Release();
			}
		}

		private IEnumerator RetrySendMessageAfterDelay (float delay, NimbleBridge_MessagingChannel channel, NimbleBridge_MessagingMessage message)
		{
			IxlaRiaLog.Log ("=> RetryConnectToNotificationsServiceAfterDelay: " + delay);
			yield return new WaitForSeconds (delay);
			// Resends the same message object through the same callback, so the retry counter and
			// wait keep growing.
			channel.SendMessage (message, OnSendChannelMessageDone);
		}
	}
}
