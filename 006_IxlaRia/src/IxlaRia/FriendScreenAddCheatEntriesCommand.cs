/*
 * Maps an integer cheat code to one cheat method of the injected FriendsMenuController. The code
 * arrives as the payload of FriendScreenCheatAddEntrySignal and is injected into commandCode.
 */
using strange.extensions.command.impl;

namespace IxlaRia
{
    public class FriendScreenCheatAddEntrySignal : strange.extensions.signal.impl.Signal<int>
    { }

    public class FriendScreenAddCheatEntriesCommand : Command
    {
        [Inject]
        public FriendsMenuController Controller { get; set; }
        
        [Inject]
        public int commandCode { get; set; }

        public override void Execute()
        {
            // Cases compare against FriendsMenuView.CHEAT_BUTTON_CODES values cast to int, so the
            // ADD_FB_FRIEND value calls CheatAddFbFriend. A code matching none of the six cases
            // does nothing, since there is no default branch.
            switch (commandCode)
            {
                case (int)FriendsMenuView.CHEAT_BUTTON_CODES.ADD_INVITATION:
                    Controller.CheatAddInvitation();
                    break;
                case (int)FriendsMenuView.CHEAT_BUTTON_CODES.DELETE_INVITATION:
                    Controller.CheatDeleteInvitation();
                    break;
                case (int)FriendsMenuView.CHEAT_BUTTON_CODES.ADD_GAME_FRIEND:
                    Controller.CheatAddGameFriend();
                    break;
                case (int)FriendsMenuView.CHEAT_BUTTON_CODES.ADD_FB_FRIEND:
                    Controller.CheatAddFbFriend();
                    break;
                case (int)FriendsMenuView.CHEAT_BUTTON_CODES.ADD_GAME_FRIEND_OFFLINE:
                    Controller.CheatAddGameFriendOffline();
                    break;
                case (int)FriendsMenuView.CHEAT_BUTTON_CODES.ADD_FB_FRIEND_OFFLINE:
                    Controller.CheatAddFbFriendOffline();
                    break;
            }
        }
    }
}
