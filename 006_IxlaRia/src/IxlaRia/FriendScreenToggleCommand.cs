/*
 * Dispatching FriendScreenToggleSignal makes the injected FriendsMenuController hide an active
 * menu, or show it otherwise.
 */
using strange.extensions.command.impl;

namespace IxlaRia
{
    public class FriendScreenToggleSignal : strange.extensions.signal.impl.Signal
    { }

    public class FriendScreenToggleCommand : Command
    {
        [Inject]
        public FriendsMenuController Controller { get; set; }

        public override void Execute()
        {
            Controller.ToggleVisibility();
        }
    }
}
