using NimbleCommands;

namespace IxlaRia
{
	/// <summary>
	/// Removes the friend the screen was opened for, then closes it; the friend leaves the friends
	/// menu and the chat through FriendRemoveSignal.
	/// </summary>
	public class RemoveFriendMediator : ScreenMediator
	{
		[Inject]
		public RemoveFriendView View { get; set; }

		[Inject]
		public IxlaRiaWrapper IxlaRiaWrapper { get; set; }

		[Inject]
		public FriendRemoveSignal FriendRemoveSignal { get; set; }

		public override void OnRegister()
		{
			base.OnRegister();
			View.OnRemoveButtonClickedSignal.AddListener(OnRemoveButtonClicked);
		}

		public override void OnRemove()
		{
			View.OnRemoveButtonClickedSignal.RemoveListener(OnRemoveButtonClicked);
			base.OnRemove();
		}

		private void OnRemoveButtonClicked()
		{
			FriendRecord friend = View.FriendRecord;
			// The command takes the friend out of the database whatever the server answers (a
			// fake friend is unknown to it), so the screens drop the friend either way.
			IxlaRiaWrapper.StartNimbleCommand("FriendDelete", new NimbleCommand_Friend_Delete(friend.PersonaId, true), command =>
			{
				FriendRemoveSignal.Dispatch(friend);
				if (View != null)
				{
					View.Close();
				}
			});
		}
	}
}
