/*
 * Dispatching FriendScreenHideSignal runs this command, which hides the menu through the injected
 * FriendsMenuController and does nothing while no view exists.
 */
using strange.extensions.command.impl;
using strange.extensions.signal.impl;

namespace IxlaRia
{

    public class FriendScreenHideSignal : Signal
    { }

    public class FriendScreenHideCommand : Command
    {
        [Inject]
        public FriendsMenuController Controller { get; set; }

        public override void Execute()
        {
            Controller.Hide();
        }
    }
}
