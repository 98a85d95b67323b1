using strange.extensions.command.impl;

namespace IxlaRia
{
    /// <summary>
    /// Opens the challenge menu for the friend of the signal's payload.
    /// </summary>
    public class ChallengeShowScreenCommand : Command
    {
        [Inject]
        public IScreenLoader ScreenLoader { get; set; }

        [Inject]
        public FriendRecord FriendRecord { get; set; }

        public override void Execute()
        {
            ChallengeMenuView view = ScreenLoader.LoadScreenView<ChallengeMenuView>(GlobalValues.MENU_PREFAB);
            if (view != null)
            {
                view.FriendRecord = FriendRecord;
            }
        }
    }
}
