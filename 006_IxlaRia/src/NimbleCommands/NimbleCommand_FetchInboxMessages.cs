/*
 * Fetches up to 30 inbox messages from the server and adds each to the local inbox database. The
 * callback starts with status Fail and sets Success once the messages have been added. The cursor
 * is not used, so one command fetches a single page.
 */
using IxlaRia;

namespace NimbleCommands
{
	public class NimbleCommand_FetchInboxMessages : NimbleCommand
	{
		private const int MaxMessages = 30;
		
		public NimbleCommand_FetchInboxMessages () : base ()
		{
		}

		protected override void StartCommand()
		{
			FetchMessages();
		}

		private void FetchMessages()
		{
			if (!NimbleNexus.IsReady)
			{
				status = "NimbleNotReady";
				OnDone();
				return;
			}

			IxlaRiaLog.Log ("=> Starting fetch inbox messages..");
			
			NimbleInbox.FetchMessages(OnMessagesFetched, MaxMessages);
		}

		private void OnMessagesFetched(NimbleBridge_MessagingInboxMessage[] messages, NimbleBridge_InboxCursor cursor, NimbleBridge_Error response)
		{
			status = Carrot.CommandStatus.Fail;
			
			// Messages are kept even with an error response, as long as some arrived.
			if (NimbleErrorUtilities.IsSuccess( response ) || (null != messages && messages.Length > 0))
			{
				IxlaRiaLog.Log( string.Format("=> {0} messages fetched: ", messages.Length ));
				
				var inboxDatabase = GetInboxDatabase();
				if (null != inboxDatabase)
				{
					foreach (var message in messages)
					{
						IxlaRiaLog.Log( string.Format("==> id:{0} content:{1}", message.messageId, message.messageContent));
						inboxDatabase.Add(message);
					}
					
					status = Carrot.CommandStatus.Success;
				}
			}
            else
            {
                IxlaRiaLog.LogError( "=> Fetch Inbox Messages Error: " + NimbleErrorUtilities.ConvertToString(response));
            }
			
			OnDone();
		}
		
	}
}
