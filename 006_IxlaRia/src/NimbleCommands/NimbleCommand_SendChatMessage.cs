/*
 * Custom-message send that, after a successful send of type "chat", dispatches an outgoing chat
 * event record built from the recipient and text. Other types dispatch nothing on success.
 */
using IxlaRia;
using Carrot;

namespace NimbleCommands
{
	public class NimbleCommand_SendChatMessage : NimbleCommand_SendMessage
	{
		public NimbleCommand_SendChatMessage(string personaID, string message, string type) : base(personaID, message, type)
		{}

		public override void OnSuccess()
		{
			if (MessageType == "chat")
			{
				ChatEventRecord eventRecord = ChatEventRecord.CreateOutgoingDirectMsg(RecipientPersonaID, MessageToSend, 0);
				IxlaRiaWrapper.Instance.ixlaRiaInterface.DispatchSignalWithValue<OnSentDirectChatMessageSignal, ChatEventRecord>(eventRecord);
			}
		}
	}
}
