/*
 * Dispatching FriendAddScreenShowSignal runs this command, which loads the AddFriendView prefab at
 * GlobalValues.ADD_FRIEND_PREFAB through the screen loader.
 */
using strange.extensions.command.impl;

namespace IxlaRia
{
    public class FriendAddScreenShowSignal : strange.extensions.signal.impl.Signal
    {
    }

    public class FriendAddScreenShowCommand : Command
    {
        [Inject]
        public IScreenLoader ScreenLoader { get; set; }

        public override void Execute()
        {
            ScreenLoader.LoadScreenView<AddFriendView>(GlobalValues.ADD_FRIEND_PREFAB);
        }
    }
}
