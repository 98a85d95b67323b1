/*
 * Routes an incoming custom message by its custom type, after checking that the author is in the
 * friends database. Chat-type and challenge-type messages go to the matching service. The
 * reconnect type makes the chat service create a channel with the sender if one is missing.
 * Messages from non-friends, or arriving when the database is not found, are logged and dropped.
 */
using Carrot;
using strange.extensions.command.impl;
using System;
using UnityEngine;

namespace IxlaRia
{
	public class CustomMessageReceivedCommand : strange.extensions.command.impl.Command
	{
		[Inject]
		public NimbleBridge_CustomMessage Message{get; set;}

        [Inject]
        public NimbleService_ChatService ChatService { get; set; }

        [Inject]
        public NimbleService_ChallengeService ChallengeService { get; set; }

		public CustomMessageReceivedCommand()
		{}

		public override void Execute()
		{
            string messageToLog = String.Format("Message handled: Author Id : {0}\nCustom Type : {1}\nPayload: {2}\n", Message.GetAuthorUserId(), Message.GetCustomType(), Message.GetPayload());
            IxlaRiaLog.Log(messageToLog);

            var friendsDatabase = CarrotDataCore.Instance.Find<FriendsDatabase>("Friends");

            // The friends check comes before any routing, so no message from a non-friend reaches
            // a service.
            if (friendsDatabase != null && friendsDatabase.IsKeyPresentInFriendsMap(Message.GetAuthorUserId()))
            {
                if (Message.GetCustomType() == ChatService.MessageCustomType)
                {
    				ChatService.DispatchMessageReceived(Message);
                }
                else if (Message.GetCustomType() == ChallengeService.MessageCustomType)
                {
                    ChallengeService.DispatchMessageReceived(Message);
                }
                else if (Message.GetCustomType() == ChatService.ReconnectChannelMessageType)
                {
                    FriendRecord sender = friendsDatabase.GetRecordForPersonaId(Message.GetAuthorUserId());
                    ChatService.CreateChatChannelWithFriendIfMissing(sender);
                }
            }
            else
            {
                IxlaRiaLog.LogWarning("A direct message was received from a user that is not in the FriendsDatabase, ignoring content!");
            }
		}
	}
}
