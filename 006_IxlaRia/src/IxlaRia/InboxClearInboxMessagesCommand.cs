using NimbleCommands;
using strange.extensions.command.impl;

namespace IxlaRia
{
	/// <summary>
	/// Deletes all of the player's inbox messages.
	/// </summary>
	public class InboxClearInboxMessagesCommand : Command
	{
		[Inject]
		public IxlaRiaWrapper IxlaRiaWrapper { get; set; }

		public override void Execute()
		{
			IxlaRiaWrapper.StartNimbleCommand("ClearInboxMessages", new NimbleCommand_ClearInboxMessages(), null);
		}
	}
}
