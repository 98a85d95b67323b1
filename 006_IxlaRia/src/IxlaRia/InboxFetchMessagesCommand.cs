using NimbleCommands;
using strange.extensions.command.impl;

namespace IxlaRia
{
	/// <summary>
	/// Fetches the player's inbox messages into the inbox database.
	/// </summary>
	public class InboxFetchMessagesCommand : Command
	{
		[Inject]
		public IxlaRiaWrapper IxlaRiaWrapper { get; set; }

		public override void Execute()
		{
			IxlaRiaWrapper.StartNimbleCommand("FetchInboxMessages", new NimbleCommand_FetchInboxMessages(), null);
		}
	}
}
