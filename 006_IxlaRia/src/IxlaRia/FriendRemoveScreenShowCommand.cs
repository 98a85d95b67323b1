/*
 * Dispatching the signal with a FriendRecord runs the command with that record injected into
 * FriendRecord. The command loads the remove-friend screen and, when the load returns a view,
 * hands it the record and sets the remove button from IsAnonymousFriend.
 */
using strange.extensions.command.impl;

namespace IxlaRia
{
    public class FriendRemoveScreenShowSignal : strange.extensions.signal.impl.Signal<FriendRecord>
    { }

    public class FriendRemoveScreenShowCommand : Command
    {
        [Inject]
        public IScreenLoader ScreenLoader { get; set; }

        [Inject]
        public FriendRecord FriendRecord { get; set; }

        public override void Execute()
        {
            RemoveFriendView view = ScreenLoader.LoadScreenView<RemoveFriendView>(GlobalValues.DELETE_FRIEND_PREFAB);
            if (view != null)
            {
               // Set the view's friend record data
                view.FriendRecord = FriendRecord;
                view.SetRemoveButtonState(FriendRecord.IsAnonymousFriend);
            }
        }
    }
}
