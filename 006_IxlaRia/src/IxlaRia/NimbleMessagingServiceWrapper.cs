/*
 * Passes messaging calls straight to the platform messaging service, which is fetched once at
 * construction. Connect takes both a result callback and a notification listener. Messages and
 * chat invitations are heard through listeners whose handles the Add methods return.
 */
using System.Collections.Generic;

namespace IxlaRia
{
	/// <summary>
	/// Adapter over the platform messaging service.
	/// </summary>
	public class NimbleMessagingServiceWrapper
	{
		private readonly NimbleBridge_MessagingService MessagingService;

		public NimbleMessagingServiceWrapper()
		{
			MessagingService = NimbleBridge_MessagingService.GetComponent();
		}

		public void Connect(NimbleBridge_MessagingService.ConnectCallback callback, NimbleBridge_MessagingNotificationListener listener)
		{
			MessagingService.Connect(callback, listener);
		}

		public void Disconnect()
		{
			MessagingService.Disconnect();
		}

		/// <summary>
		/// Keep the returned handle, because the matching Remove method needs it to detach the
		/// callback.
		/// </summary>
		public NimbleBridge_MessagingService.MessageReceivedListener AddMessageReceivedListener(NimbleBridge_MessagingService.MessageReceivedCallback callback)
		{
			return MessagingService.AddMessageReceivedListener(callback);
		}

		public void RemoveMessageReceivedListener(NimbleBridge_MessagingService.MessageReceivedListener listener)
		{
			MessagingService.RemoveMessageReceivedListener(listener);
		}

		public NimbleBridge_MessagingService.ChatInvitationReceivedListener AddChatInvitationReceivedListener(NimbleBridge_MessagingService.ChatInvitationReceivedCallback callback)
		{
			return MessagingService.AddChatInvitationReceivedListener(callback);
		}

		public void RemoveChatInvitationReceivedListener(NimbleBridge_MessagingService.ChatInvitationReceivedListener listener)
		{
			MessagingService.RemoveChatInvitationReceivedListener(listener);
		}

		public void SendMessage(NimbleBridge_MessagingMessage message, NimbleBridge_MessagingService.ResultCallback callback)
		{
			MessagingService.SendMessage(message, callback);
		}

		/// <summary>
		/// Starts a chat among the given member user ids, with the result arriving through the
		/// callback.
		/// </summary>
		public void InitiateChat(List<string> memberUserIds, NimbleBridge_MessagingService.ResultCallback callback)
		{
			MessagingService.InitiateChat(memberUserIds, callback);
		}
	}
}
