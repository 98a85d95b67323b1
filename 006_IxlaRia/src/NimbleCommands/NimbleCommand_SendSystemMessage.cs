/*
 * Sends a custom message of type "system" and, once the send succeeds, dispatches it as a system
 * chat event record on the same signal the chat send uses.
 */
using IxlaRia;
using Carrot;

namespace NimbleCommands
{
	public class NimbleCommand_SendSystemMessage : NimbleCommand_SendMessage
	{
		public NimbleCommand_SendSystemMessage(string personaID, string message) : base(personaID, message, "system")
		{}

		public override void OnSuccess()
		{
			ChatEventRecord eventRecord = ChatEventRecord.CreateSystemChatMsg(RecipientPersonaID, MessageToSend);
			IxlaRiaWrapper.Instance.ixlaRiaInterface.DispatchSignalWithValue<OnSentDirectChatMessageSignal, ChatEventRecord>(eventRecord);
		}
	}
}
