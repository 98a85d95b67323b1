/*
 * Owns the connection to the messaging backend through IxlaRiaWrapper and turns its callbacks into
 * signals. Connect, RetryConnect and Reconnect all call the same wrapper Connect but pass
 * different completion handlers, so success and failure dispatch different signals; each is a
 * no-op while IsConnected is true. As the notification listener it also receives connection errors
 * and disconnects, clearing IsConnected and dispatching the socket-lost signal for the cases that
 * mean the connection dropped. Incoming custom messages and chat invitations reach it through the
 * two wrapper listeners it registers after a successful connect or retry.
 */
using System;

namespace IxlaRia
{
	public class NimbleMessagingService : NimbleBridge_MessagingNotificationListener
	{
		/// <summary>
		/// Set only by a successful connect callback; cleared by Disconnect, the connection-lost
		/// cases below and the public setter.
		/// </summary>
		private bool IsConnected = false;

		/// <summary>
		/// Handles returned by the wrapper, kept so the same listeners can be removed later; null
		/// means none is registered.
		/// </summary>
		private NimbleBridge_MessagingService.MessageReceivedListener MessageReceivedListener = null;
		private NimbleBridge_MessagingService.ChatInvitationReceivedListener ChatInvitationReceivedListener = null;

		[Inject]
		public ReconnectOnSocketConnectionLostSignal OnSocketConnectionLostSignal { get; set; }

		[Inject]
		public SetupMessagingServiceFailedSignal SetupMessagingServiceFailedSignal { get; set; }

		[Inject]
		public MessagingServiceConnectedSignal MessagingServiceConnectedSignal { get; set; }

		[Inject]
		public RetryMessagingServiceReconnectSignal RetryMessagingServiceReconnectSignal { get; set; }

		[Inject]
		public MessagingServiceReconnectedSignal MessagingServiceReconnectedSignal { get; set; }

		[Inject]
		public MessagingServiceReceivedChannelsInfoSignal MessagingServiceReceivedChannelsInfoSignal { get; set; }

		[Inject]
		public MessagingServiceReceivedChatInvitationSignal MessagingServiceReceivedChatInvitationSignal { get; set; }

		[Inject]
		public CustomMessageReceivedSignal CustomMessageReceivedSignal { get; set; }

		/// <summary>
		/// The public setter lets other code clear the flag so the next Connect, RetryConnect or
		/// Reconnect call reaches the wrapper again.
		/// </summary>
		public bool IsMessagingServiceConnected
		{
			get { return IsConnected; }
			set { IsConnected = value; }
		}

		public void Connect()
		{
			if (IsConnected)
			{
				return;
			}

			// Passes this as the notification listener, so OnConnectionError and OnDisconnect
			// receive later events.
			IxlaRiaWrapper.Instance.NimbleMessagingServiceWrapper.Connect(OnConnect, this);
		}

		public void RetryConnect()
		{
			if (IsConnected)
			{
			    return;
			}
			IxlaRiaWrapper.Instance.NimbleMessagingServiceWrapper.Connect(OnRetryConnect, this);
		}

		public void Reconnect()
		{
			if (IsConnected)
			{
				return;
			}

			IxlaRiaWrapper.Instance.NimbleMessagingServiceWrapper.Connect(OnReconnect, this);
		}

		public void Disconnect()
		{
			// Listeners are removed before the wrapper disconnects, and IsConnected is cleared
			// without waiting for OnDisconnect.
			UnsubscribeMessageListener();
			IxlaRiaWrapper.Instance.NimbleMessagingServiceWrapper.Disconnect();
			IsConnected = false;
		}

		private void SubscribeMessageListener()
		{
			// Removing first keeps a repeated connect from registering each listener twice.
			UnsubscribeMessageListener();
			ChatInvitationReceivedListener = IxlaRiaWrapper.Instance.NimbleMessagingServiceWrapper.AddChatInvitationReceivedListener(OnChatInvitationReceived);
			MessageReceivedListener = IxlaRiaWrapper.Instance.NimbleMessagingServiceWrapper.AddMessageReceivedListener(OnMessageReceived);
		}

		private void UnsubscribeMessageListener()
		{
			if (ChatInvitationReceivedListener != null)
			{
				IxlaRiaWrapper.Instance.NimbleMessagingServiceWrapper.RemoveChatInvitationReceivedListener(ChatInvitationReceivedListener);
				ChatInvitationReceivedListener = null;
			}

			if (MessageReceivedListener != null)
			{
				IxlaRiaWrapper.Instance.NimbleMessagingServiceWrapper.RemoveMessageReceivedListener(MessageReceivedListener);
				MessageReceivedListener = null;
			}
		}

		/// <summary>
		/// On success the flag is set before listeners and signals, so handlers already see a
		/// connected service; the connected signal goes out before the channel list.
		/// </summary>
		private void OnConnect(NimbleBridge_MessagingChannel[] channels, NimbleBridge_Error error)
		{
			if (error.IsNull())
			{
				IsConnected = true;
				SubscribeMessageListener();
				MessagingServiceConnectedSignal.Dispatch();
				MessagingServiceReceivedChannelsInfoSignal.Dispatch(channels);
				IxlaRiaLog.Log("=> Connected to Messaging system.");
			}
			else
			{
				SetupMessagingServiceFailedSignal.Dispatch();
				string errorReason = error.GetReason();
				IxlaRiaLog.LogError("=> NimbleMessaging connect failed: " + errorReason);
			}
		}

		/// <summary>
		/// Same as OnConnect except that a success is not logged.
		/// </summary>
		private void OnRetryConnect(NimbleBridge_MessagingChannel[] channels, NimbleBridge_Error error)
		{
			if (error.IsNull())
			{
				IsConnected = true;
				SubscribeMessageListener();
				MessagingServiceConnectedSignal.Dispatch();
				MessagingServiceReceivedChannelsInfoSignal.Dispatch(channels);
			}
			else
			{
				SetupMessagingServiceFailedSignal.Dispatch();
				string errorReason = error.GetReason();
				IxlaRiaLog.LogError("=> NimbleMessaging connect failed: " + errorReason);
			}
		}

		/// <summary>
		/// Unlike the other two handlers, success dispatches the reconnected signal, and failure
		/// dispatches the retry-reconnect signal rather than the setup-failed one.
		/// </summary>
		private void OnReconnect(NimbleBridge_MessagingChannel[] channels, NimbleBridge_Error error)
		{
			if (error.IsNull())
			{
				IsConnected = true;
				MessagingServiceReconnectedSignal.Dispatch();
				MessagingServiceReceivedChannelsInfoSignal.Dispatch(channels);
				IxlaRiaLog.Log("=> NimbleMessaging reconnect success");
			}
			else
			{
				RetryMessagingServiceReconnectSignal.Dispatch();
				string errorReason = error.GetReason();
				IxlaRiaLog.LogError("=> NimbleMessaging reconnect failed: " + errorReason);
			}
		}

		public void OnChatInvitationReceived(NimbleBridge_MessagingService.ChatInvitation invitation)
		{
			MessagingServiceReceivedChatInvitationSignal.Dispatch(invitation);
			IxlaRiaLog.Log("=> NimbleMessaging OnChatInvitationReceived: " + invitation.ToString());
		}

		/// <summary>
		/// Only custom messages are forwarded; the cast comes after the type check, so other
		/// message types never reach it.
		/// </summary>
		public void OnMessageReceived(NimbleBridge_MessagingMessage message)
		{
			if (message.GetMessageType() == NimbleBridge_MessageType.CUSTOM_MESSAGE)
			{
				NimbleBridge_CustomMessage customMessage = (NimbleBridge_CustomMessage)message;

				CustomMessageReceivedSignal.Dispatch(customMessage);
			}
			else
			{
				IxlaRiaLog.LogWarning("Message Received: Message was received with an invalid message type.");
			}
		}

		public void OnConnectionError(NimbleBridge_Error error)
		{
			string errorReason = error.GetReason();
			IxlaRiaLog.LogError("=> NimbleMessaging ERROR: " + errorReason + ", Error Code: " + error.GetCode());

			UInt32 code = (UInt32) error.GetCode();

			// Only codes 107 through 110 are treated as a lost socket; any other code is just
			// logged and leaves IsConnected as it is.
			if (code == 107 || code == 108 || code == 109 || code == 110)
			{
				IsConnected = false;
				OnSocketConnectionLostSignal.Dispatch();
			}
		}

		public void OnDisconnect(NimbleBridge_MessagingService.DisconnectionReason reason)
		{
			IxlaRiaLog.Log("NimbleMessaging OnDisconnect " + reason.ToString());
			// Only APP_SUSPENDED and CONNECTION_ERROR clear IsConnected and dispatch the
			// socket-lost signal; the explicit, user-ID-change and unknown cases only log.
			switch(reason)
			{
			    case NimbleBridge_MessagingService.DisconnectionReason.EXPLICIT_DISCONNECT:
			    {
			        IxlaRiaLog.Log("NimbleMessaging disconnected from Messaging Service due to explicit disconnect call");
			    }
			    break;
			    case NimbleBridge_MessagingService.DisconnectionReason.APP_SUSPENDED:
			    {
					IsConnected = false;
					OnSocketConnectionLostSignal.Dispatch();
			        IxlaRiaLog.Log("NimbleMessaging disconnected from Messaging Service due to app suspend");
			    }
			    break;
			    case NimbleBridge_MessagingService.DisconnectionReason.USER_ID_CHANGE:
			    {
			        IxlaRiaLog.Log("NimbleMessaging disconnected from Messaging Service due to user ID change");
			    }
			    break;
				case NimbleBridge_MessagingService.DisconnectionReason.CONNECTION_ERROR:
			    {
			        IxlaRiaLog.Log("NimbleMessaging disconnected from Messaging Service due to connection error");
					IsConnected = false;
					OnSocketConnectionLostSignal.Dispatch();
			    }
			    break;
			    default:
			    {
			        IxlaRiaLog.Log("NimbleMessaging disconnected from Messaging Service for unknown reason");
			    }
			    break;
			}
		}
	}
}
