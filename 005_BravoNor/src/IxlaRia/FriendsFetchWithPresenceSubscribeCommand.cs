using strange.extensions.command.impl;
using NimbleCommands;

namespace IxlaRia
{
    /// <summary>
    /// Fetches the friends list into the friends database and subscribes to the friends' presence.
    /// </summary>
    public class FriendsFetchWithPresenceSubscribeCommand : Command
    {
        [Inject]
        public IxlaRiaWrapper IxlaRiaWrapper { get; set; }

        public override void Execute()
        {
            IxlaRiaWrapper.StartNimbleCommand("FetchFriendsAndSubscribeToPresence", new NimbleCommand_FetchFriendsAndSubscribeToPresence(), null);
        }
    }
}
