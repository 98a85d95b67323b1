/*
 * Base command for sending one custom message to a persona through the messaging service wrapper.
 * Subclasses supply OnSuccess, which runs after a confirmed send and before status is set to
 * success and OnDone is called. A failed send logs the cause and reason, then ends with Fail
 * without calling OnSuccess.
 */
using IxlaRia;

namespace NimbleCommands
{
	public abstract class NimbleCommand_SendMessage : NimbleCommand
	{
		protected string RecipientPersonaID;
		protected string MessageToSend;
		protected string MessageType;
		public abstract void OnSuccess();

		public NimbleCommand_SendMessage(string personaID, string message, string messageType) : base()
		{
			RecipientPersonaID = personaID;
			MessageToSend = message;
			MessageType = messageType;
		}

		protected override void StartCommand()
		{
			SendMessage();
		}

		protected void SendMessage()
		{
			var message = new NimbleBridge_CustomMessage(RecipientPersonaID, MessageType,MessageToSend);
			IxlaRiaWrapper.Instance.NimbleMessagingServiceWrapper.SendMessage(message, OnSendMessageDirect);
		}

		private void OnSendMessageDirect(NimbleBridge_Error response)
		{
			if (NimbleErrorUtilities.IsSuccess( response ))
			{
				IxlaRiaLog.Log("Message " + MessageType + " [" + MessageToSend + "] to " + RecipientPersonaID + " sent successfully.");
				OnSuccess();
				SetStatusSuccess();
				OnDone();
			}
            else
            {
                IxlaRiaLog.Log( string.Format( "!! SendMessageDirectError  cause {0}, reason {1}, type {2}.", response.GetCause(), response.GetReason(), ((object)response).GetType() ) );
                status = Carrot.CommandStatus.Fail;
                OnDone();
            }
		}
	}
}
