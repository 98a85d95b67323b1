/*
 * Subscribes the chat service to a friend's existing chat channel; a friend record without a
 * channel is left alone, since this command creates none.
 */
using strange.extensions.command.impl;
using strange.extensions.command.api;

namespace IxlaRia
{
    public class SubscribeToChannelOnFriendOnlineCommand : Command
    {
        [Inject]
        public FriendRecord EntryData { get; set; }

        [Inject]
        public NimbleService_ChatService ChatService { get; set; }

        public override void Execute()
        {
            if (EntryData.ChatChannel != null)
            {
                ChatService.SubscribeToChannel(EntryData.ChatChannel, EntryData);
            }
        }
    }
}
