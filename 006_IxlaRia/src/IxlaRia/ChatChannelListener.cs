/*
 * Handles live messages on one friend's chat channel. Notification messages update the record's
 * connected flag, and chat messages go to the chat service as live, non-history messages.
 * FriendRecord and ChatService are plain properties and must be set before messages arrive.
 */
using UnityEngine;
using Carrot;

namespace IxlaRia
{
	public class ChatChannelListener : NimbleBridge_MessagingChannelListener
	{
		public FriendRecord FriendRecord { get; set; }
        public NimbleService_ChatService ChatService { get; set; }

		public ChatChannelListener ()
		{
		}

		public void OnMessageReceived(NimbleBridge_MessagingChannel channel, NimbleBridge_MessagingMessage message)
		{
			if (message.GetMessageType() == NimbleBridge_MessageType.NOTIFICATION_MESSAGE)
			{
                IxlaRiaLog.Log ("==> Channel Notification: channel: " + channel.ChannelId + " notification: " + ((NimbleBridge_NotificationMessage)message).GetNotificationType().ToString());	                

				NimbleBridge_NotificationMessage notification = (NimbleBridge_NotificationMessage)message;
				// Leaving or disconnecting marks the channel closed, which makes
				// ChannelMessageSendCommand request a reconnect before its next send.
				if (notification.GetNotificationType() == NimbleBridge_NotificationType.USER_LEFT ||
					notification.GetNotificationType() == NimbleBridge_NotificationType.USER_DISCONNECTED)
				{
					FriendRecord.IsConnectedToChatChannel = false;
				}
				else if (notification.GetNotificationType() == NimbleBridge_NotificationType.USER_JOINED ||
						notification.GetNotificationType() == NimbleBridge_NotificationType.NULL)
				{
					FriendRecord.IsConnectedToChatChannel = true;
				}
			}
			else if (message.GetMessageType() == NimbleBridge_MessageType.CHAT_MESSAGE)
			{
				ChatService.DispatchChatMessageReceived( (NimbleBridge_ChatMessage)message, FriendRecord, false );
			}		
		}
	}
}
