using NimbleCommands;

namespace IxlaRia
{
	/// <summary>
	/// Sends a friend invitation to the player of the name entered; the screen says how it went
	/// and closes once the invitation is sent.
	/// </summary>
	public class AddFriendMediator : ScreenMediator
	{
		[Inject]
		public AddFriendView View { get; set; }

		[Inject]
		public IxlaRiaWrapper IxlaRiaWrapper { get; set; }

		public override void OnRegister()
		{
			base.OnRegister();
			View.OnAddButtonClickedSignal.AddListener(OnAddButtonClicked);
		}

		public override void OnRemove()
		{
			View.OnAddButtonClickedSignal.RemoveListener(OnAddButtonClicked);
			base.OnRemove();
		}

		private void OnAddButtonClicked()
		{
			string name = View.NameInput.text;
			if (string.IsNullOrEmpty(name))
			{
				return;
			}
			IxlaRiaWrapper.StartNimbleCommand("FriendSendAddRequest", new NimbleCommand_Friend_SendAddRequest(name), OnInvitationSent);
		}

		private void OnInvitationSent(Carrot.Command command)
		{
			if (View == null)
			{
				return;
			}
			View.StatusText.text = command.Status;
			if (command.IsSuccess)
			{
				View.Close();
			}
		}
	}
}
