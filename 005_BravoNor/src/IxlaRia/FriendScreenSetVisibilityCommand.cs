using strange.extensions.command.impl;

namespace IxlaRia
{
	/// <summary>
	/// Shows, hides or toggles the friends menu; the menu is built on its first show.
	/// </summary>
	public class FriendScreenSetVisibilityCommand : Command
	{
		[Inject]
		public FriendsMenuController Controller { get; set; }

		[Inject]
		public SocialViewVisibilityParams Params { get; set; }

		public override void Execute()
		{
			switch (Params.Action)
			{
				case SocialViewLayerAction.Hide:
					Controller.Hide();
					break;
				case SocialViewLayerAction.Show:
					Controller.Show();
					break;
				case SocialViewLayerAction.Toggle:
					Controller.ToggleVisibility();
					break;
			}
		}
	}
}
