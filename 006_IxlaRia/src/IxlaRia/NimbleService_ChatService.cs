/*
 * Runs the chat side of messaging: a list of open channels, the binding of each channel to a
 * friend record, subscription for online friends, and forwarding of received messages as chat
 * records. A channel arrives through OnConnect or OnChannelReceived and is matched, by a persona
 * ID read from its comma-separated name or built from its first two members, to the other
 * persona's FriendsDatabase record. FriendsListUpdated repeats that matching after a friends fetch
 * and leaves named channels whose persona has no record. The friends database is looked up lazily
 * on the first channel received, so methods that need it do nothing before then.
 */
using System.Collections.Generic;
using NimbleCommands;
using UnityEngine;

namespace IxlaRia
{
    public class NimbleService_ChatService : INimbleMessagingBase
    {
        /// <summary>
        /// Every channel this service has seen, bound or not; entries are nulled in
        /// FriendsListUpdated and then removed in one pass.
        /// </summary>
        List<NimbleBridge_MessagingChannel> OpenChannels = new List<NimbleBridge_MessagingChannel>();
        /// <summary>
        /// Null until OnChannelReceived looks up the Friends store, so FriendsListUpdated and
        /// LeaveOpenChannels act only after a channel has arrived.
        /// </summary>
        FriendsDatabase FriendsDatabase;

        [Inject]
        public IxlaRiaWrapper IxlaRiaWrapper { private get; set; }

        [Inject]
        public IxlaRiaUser IxlaRiaUser { private get; set; }

        [Inject]
        public OnChatMessageReceivedSignal OnChatMessageReceivedSignal { private get; set; }

        [Inject]
        public ChannelHistoryFetchSignal ChannelHistoryFetchSignal { private get; set; }

        [Inject]
        public ChatSendPendingMessagesSignal ChatSendPendingMessagesSignal { private get; set; }

        public string MessageCustomType
        {
            get { return "chat"; }
        }

        public string ReconnectChannelMessageType
        {
            get { return "reconnectRequest"; }
        }

        /// <summary>
        /// Compares the author with the player's static persona ID. Own echoes become outgoing
        /// records addressed to friend.PersonaId and go out as OnSentDirectChatMessageSignal;
        /// others carry the message ID and go out through OnChatMessageReceivedSignal. friend is
        /// read only on the own-message branch.
        /// </summary>
        public void DispatchChatMessageReceived(NimbleBridge_ChatMessage nimbleChatMessage, FriendRecord friend, bool doAgeCheck = false)
        {
            //COPPA compliant
            if (!IxlaRiaUser.IsCoppaCompliant)
            {
                // Nothing is dispatched when the user is not COPPA compliant, own echoes included.
                return;
            }

            ChatEventRecord data;

            // Since we can only receive massages while subscribed to a channel, sending
						// our own messages selftriggers a message received callback.
            if (nimbleChatMessage.GetAuthorUserId() == IxlaRiaUser.StaticPersonaID)
            {
                data = ChatEventRecord.CreateOutgoingDirectMsg(friend.PersonaId, nimbleChatMessage.GetText(), nimbleChatMessage.GetTimestamp());
                IxlaRiaWrapper.Instance.ixlaRiaInterface.DispatchSignalWithValue<OnSentDirectChatMessageSignal, ChatEventRecord>(data);
            }
            else
            {
                // Age is checked only on request: with the clock at 1000 and timestamp 790 the gap
                // is 210 seconds, over 180, so the message is old; timestamp 820 gives exactly
                // 180, which is not.
                bool isAnOldMessage = doAgeCheck ? IsAnOldMessage(nimbleChatMessage.GetTimestamp()) : false;
                data = ChatEventRecord.CreateDirectMsg(nimbleChatMessage.GetAuthorUserId(), nimbleChatMessage.GetText(), nimbleChatMessage.GetTimestamp(), isAnOldMessage);
                data.MessageId = nimbleChatMessage.GetMessageId();
                OnChatMessageReceivedSignal.Dispatch(data, isAnOldMessage);
            }
        }

        /// <summary>
        /// Treats a custom message's payload as chat text from its author; these records are never
        /// marked old, and the player's own messages are not told apart.
        /// </summary>
        public void DispatchMessageReceived(NimbleBridge_CustomMessage customMessage)
        {
            //COPPA compliant
            if (!IxlaRiaUser.IsCoppaCompliant)
            {
                return;
            }

            ChatEventRecord data = ChatEventRecord.CreateDirectMsg(customMessage.GetAuthorUserId(), customMessage.GetPayload(), customMessage.GetTimestamp(), false);
            data.MessageId = customMessage.GetMessageId();
            OnChatMessageReceivedSignal.Dispatch(data, false);
        }

        public bool IsAnOldMessage(long timestamp)
        {
            return ((TimeHelper.GetUtcNowUnixTimeInSeconds() - timestamp) > GlobalValues.MAXIMUM_AGE_TO_SHOW_TOASTER_IN_SECONDS);
        }

        public void SendMessage(string userId, string message, System.Action<Carrot.Command> callback = null)
        {
            // The custom type string is passed both as the first argument to StartNimbleCommand
            // and to the send command itself.
            IxlaRiaWrapper.StartNimbleCommand(MessageCustomType, new NimbleCommand_SendChatMessage(userId, message, MessageCustomType), callback);
        }

        public void OnConnect(NimbleBridge_MessagingChannel[] channels)
        {
            OnChannelsReceived(channels);
        }

        private void OnChannelsReceived(NimbleBridge_MessagingChannel[] channels)
        {
            if (channels == null)
            {
                return;
            }

            for (int i = 0; i < channels.Length; i++)
            {
                OnChannelReceived(channels[i]);
            }
        }

        /// <summary>
        /// Re-runs friend matching over named open channels. A channel whose persona has a record
        /// is bound only if that record has no channel yet. One with no record is left and nulled,
        /// and all nulls are removed after the loop so indices stay valid during it. Nothing is
        /// bound or left while FriendsDatabase is unset.
        /// </summary>
        public void FriendsListUpdated()
        {
            for (int i = 0; i < OpenChannels.Count; i++)
            {
                if (OpenChannels[i] == null)
                {
                    continue;
                }

                // Nameless channels are named and bound from their members in OnChannelReceived.
                if (string.IsNullOrEmpty(OpenChannels[i].Name))
                {
                    continue;
                }

                string personaId = GetPersonaIdFromChannelName(OpenChannels[i].Name);
                if (FriendsDatabase)
                {
                    FriendRecord record = FriendsDatabase.GetRecordForPersonaId(personaId);
                    if (record != null)
                    {
                        if (record.ChatChannel == null)
                        {
                            record.ChatChannel = OpenChannels[i];
                        }
                    }
                    else
                    {
                        LeaveChannel(OpenChannels[i]);
                        OpenChannels[i] = null;
                    }
                }
            }

            OpenChannels.RemoveAll(IsChannelNull);
        }

        private bool IsChannelNull(NimbleBridge_MessagingChannel channel)
        {
            return channel == null;
        }

        /// <summary>
        /// Adds the channel once, then binds it to the friend it connects to. With an empty name
        /// and no fallback it fetches members and returns, and the members callback calls back here
        /// with a fallback built from them. A channel whose persona has no record stays in
        /// OpenChannels unbound.
        /// </summary>
        public void OnChannelReceived(NimbleBridge_MessagingChannel channel, string optionalChannelName = "")
        {
            if (!OpenChannels.Contains(channel))
            {
                OpenChannels.Add(channel);
            }

            string channelName = channel.Name;
            if (string.IsNullOrEmpty(channelName))
            {
                // The fallback name lives only in the local variable; channel.Name itself stays
                // empty.
                if (optionalChannelName == string.Empty)
                {
                    channel.FetchMembers(UpdateChannelWithMembersCallback);
                    return;
                }
                else
                {
                    //Assign the optional channel name if the channel name is null or empty.
                    channelName = optionalChannelName; 
                }
            }

            string personaId = GetPersonaIdFromChannelName(channelName);
            if (this.FriendsDatabase == null)
            {
                this.FriendsDatabase = SingletonMonoBehaviour<CarrotDataCore>.Instance.Find<FriendsDatabase>("Friends");
            }
            if (FriendsDatabase)
            {
                FriendRecord record = FriendsDatabase.GetRecordForPersonaId(personaId);
                if (record != null)
                {
                    // A record already bound to a different channel ID is unbound and its old
                    // channel left first; this also drops the record's listener, so
                    // SubscribeToChannel below creates a new one.
                    if (record.ChatChannel != null && record.ChatChannel.ChannelId != channel.ChannelId)
                    {
                        LeaveChannel(record);
                    }

                    // Offline friends get the binding but no subscription until SubscribeToChannel
                    // is called for them, as SubscribeToChannelOnFriendOnlineCommand does.
                    if (record.PresenceStatus.IsOnline == true)
                    {
                        SubscribeToChannel(channel, record);
                    }

                    record.ChatChannel = channel;
                }
            }
        }

        /// <summary>
        /// The friend's listener is created on first use and tied to the record and this service.
        /// On success the record is bound if it has no channel, then history fetch is dispatched
        /// before pending messages are sent; on failure only an error is logged.
        /// </summary>
        public void SubscribeToChannel(NimbleBridge_MessagingChannel channel, FriendRecord friendRecord)
        {
            if (channel == null)
            {
                IxlaRiaLog.LogError("SubscribeToChannel got null channel."); 
                return;
            }

            if (friendRecord.ChannelListernerInstance == null)   
            {
                friendRecord.ChannelListernerInstance = new ChatChannelListener();
                friendRecord.ChannelListernerInstance.FriendRecord = friendRecord;
                friendRecord.ChannelListernerInstance.ChatService = this;
            }

            channel.Subscribe((leaveResponse) =>
            {
                if (!NimbleErrorUtilities.IsSuccess(leaveResponse))
                {
                    string errorReason = NimbleErrorUtilities.ConvertToString(leaveResponse);
                    IxlaRiaLog.LogError("==> Unable to Subscribe: " + errorReason);
                }
                else
                {
                    if (friendRecord.ChatChannel == null)
                    {
                        friendRecord.ChatChannel = channel;
                    }
                    ChannelHistoryFetchSignal.Dispatch(friendRecord);
                    // The messages typed while the channel was being made go out now.
                    ChatSendPendingMessagesSignal.Dispatch(friendRecord);
                }
            }, friendRecord.ChannelListernerInstance);
        }

        /// <summary>
        /// Leaves the channel of each friend record that has one; channels in OpenChannels without
        /// a bound record are not touched.
        /// </summary>
        public void LeaveOpenChannels()
        {
            if (FriendsDatabase == null)
            {
                return;
            }
            if (FriendsDatabase)
            {
                List<FriendRecord> friends = FriendsDatabase.GetFriendsRecords();
                for (int i = 0; i < friends.Count; i++)
                {
                    LeaveChannel(friends[i]);
                }
            }
        }

        /// <summary>
        /// Unbinds the record at once, without waiting for the asynchronous unsubscribe and leave
        /// to finish; a record with no channel is left as is.
        /// </summary>
        public void LeaveChannel(FriendRecord friend)
        {
            if (friend.ChatChannel != null)
            {
                LeaveChannel(friend.ChatChannel);
                OpenChannels.Remove(friend.ChatChannel);
                friend.ChatChannel = null;
                friend.ChannelListernerInstance = null;
            }
        }

        /// <summary>
        /// Unsubscribes, then leaves, each asynchronous with errors only logged; this overload does
        /// not touch OpenChannels or any record, so callers clean those up.
        /// </summary>
        public void LeaveChannel(NimbleBridge_MessagingChannel channelToLeave)
        {
            channelToLeave.Unsubscribe((error) =>
            {
                if (!error.IsNull())
                {
                    string errorReason = error.GetReason();
                    IxlaRiaLog.LogError("==> Unable to unsubscribe from channel: " + errorReason);
                }
            });

            channelToLeave.Leave((error) =>
            {
                if (!error.IsNull())
                {
                    string errorReason = error.GetReason();
                    IxlaRiaLog.LogError("==> Unable to leave channel: " + errorReason);
                }
            });
        }

        /// <summary>
        /// Completes the member fetch started in OnChannelReceived; on error the channel stays in
        /// OpenChannels with no binding.
        /// </summary>
        private void UpdateChannelWithMembersCallback(NimbleBridge_MessagingChannel channel, string[] members, NimbleBridge_Error error)
        {
            if (!error.IsNull())
            {
                string errorReason = error.GetReason();
                IxlaRiaLog.LogError("==> ChatChannelCache: Unable to fetch members for channel: " + channel.ChannelId + " reason: " + errorReason);
                return;
            }

            if (members.Length < 2)
            {
                // This should never happen - Still handle it gracefully
                IxlaRiaLog.LogError("==> ChatChannelCache: Only one member for channel: " + channel.ChannelId + " leaving channel.");
                // The channel is left only when it has no members or its sole member is the
                // player; a single other member leaves it open and unbound.
                if (members.Length == 0 || (members.Length == 1 && this.IxlaRiaUser.PersonaID == members[0]))
                {
                    channel.Leave((leaveError) =>
                    {
                        if (!leaveError.IsNull())
                        {
                            string leaveErrorReason = leaveError.GetReason();
                            IxlaRiaLog.LogError("==> Unable to leave channel with single user: " + leaveErrorReason);
                        }
                    });
                }
                return;
            }

            // This is a small optimization so that we dont fetch the same data over and
            // over and over. Mainly because whomever calls FetchMembers may not know how
            // to parse this string. Maybe coupling is actually a good thing?
            string member_one = members[0];
            // Only the first two members are used: for members P1, P2, P3 the fallback name is
            // P1,P2.
            string member_two = members[1];
            OnChannelReceived(channel, member_one + "," + member_two);
        }

        /// <summary>
        /// Picks the persona that is not the player. With player P1, P1,P2 gives P2 and P2,P1 gives
        /// P2, while a name with no comma, P3, is returned whole. If neither ID is the player the
        /// first is returned, and IDs after the second are ignored.
        /// </summary>
        string GetPersonaIdFromChannelName(string channelName)
        {
            string[] personaIds = channelName.Split(',');
            if (personaIds.Length < 2)
            {
                return channelName; //returns if only one personaID is in the channelname
            }

            return personaIds[0] == this.IxlaRiaUser.PersonaID ? personaIds[1] : personaIds[0];
        }

        /// <summary>
        /// Starts a channel only when the record has none; this binds nothing itself, so the record
        /// stays without a channel until OnChannelReceived is given one.
        /// </summary>
        public void CreateChatChannelWithFriendIfMissing(FriendRecord friendRecord)
        {
            if (friendRecord.ChatChannel == null)
            {
                CreateChatChannel(friendRecord.PersonaId);
            }
        }

        private void CreateChatChannel(string friendPersonaId)
        {
            List<string> FriendMembersList = new List<string>();
            FriendMembersList.Add(friendPersonaId);

            IxlaRiaWrapper.Instance.NimbleMessagingServiceWrapper.InitiateChat(FriendMembersList, (error) =>
            {
                if (!error.IsNull())
                {
                    string errorReason = error.GetReason();
                    IxlaRiaLog.LogError("==> NimbleMessaging InitiateChat failed: " + errorReason);
                }
            });
        }
    }
}
