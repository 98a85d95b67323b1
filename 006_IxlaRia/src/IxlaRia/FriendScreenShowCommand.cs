/*
 * Dispatching FriendScreenShowSignal makes the injected FriendsMenuController show its menu,
 * building it on first use.
 */
using strange.extensions.command.impl;

namespace IxlaRia
{
    public class FriendScreenShowSignal : strange.extensions.signal.impl.Signal
    { }

    public class FriendScreenShowCommand : Command
    {
        [Inject]
        public FriendsMenuController Controller { get; set; }

        public override void Execute()
        {
            Controller.Show();
        }
    }
}
