/*
 * A Strange command that deletes the injected inbox record through a Nimble command. No callback
 * is passed, so a failure shows only as StartNimbleCommand's warning log.
 */
using NimbleCommands;
using strange.extensions.command.impl;

namespace IxlaRia
{
	/// <summary>
	/// Deletes one inbox message.
	/// </summary>
	public class InboxDeleteMessageCommand : Command
	{
		[Inject]
		public InboxRecord Record { get; set; }

		[Inject]
		public IxlaRiaWrapper IxlaRiaWrapper { get; set; }

		public override void Execute()
		{
			IxlaRiaWrapper.StartNimbleCommand("DeleteInboxMessage", new NimbleCommand_DeleteInboxMessage(Record), null);
		}
	}
}
