/*
 * Clears the player's inbox. Non-debug message ids are collected from the local inbox database and
 * deleted on the server in one batch, and the local database is cleared after the server confirms.
 * When only debug records exist, the local database is cleared with no server call. Every path
 * ends in OnDone, but status is set only in the not-ready case.
 */
using System.Collections.Generic;
using IxlaRia;

namespace NimbleCommands
{
	public class NimbleCommand_ClearInboxMessages : NimbleCommand
	{
		public NimbleCommand_ClearInboxMessages () : base ()
		{
		}

		protected override void StartCommand()
		{
			DeleteAllMessages();
		}

		private void DeleteAllMessages()
		{
			if (!NimbleNexus.IsReady)
			{
				status = "NimbleNotReady";
				OnDone();
				return;
			}

            var inboxDatabase = GetInboxDatabase();
			
            if (null != inboxDatabase)
			{
                var messageIds = new List<string>();

                foreach (var inboxRecord in inboxDatabase.InboxRecords)
                {
                    if (!inboxRecord.IsDebugMessage)
                    {
                        messageIds.Add(inboxRecord.MessageId);
                    }
                }					

                // Example: three records, one of them debug, send two ids; after success, Clear
                // wipes all three local records, including the debug one.
                if (messageIds.Count > 0)
                {
                    NimbleInbox.DeleteMessages(messageIds.ToArray(), OnMessagesCleared);
                }
                else
                {
                    // Reaching here with records left means every record is a debug one, so they
                    // are cleared locally.
                    if (inboxDatabase.InboxRecords.Count > 0)
                    {
                        ClearLocalMessages();
                        OnDone();
                    }
                    else
                    {
                        IxlaRiaLog.Log("=> No inbox messages to clear.");
                        OnDone();
                    }
                }
			}
            else
            {
                IxlaRiaLog.LogWarning("=> Inbox database is null!");
                OnDone();
            }
                                    
		}

		private void OnMessagesCleared(NimbleBridge_Error response)
		{
			// On failure the local records are kept.
			if (NimbleErrorUtilities.IsSuccess( response ))
            {
				ClearLocalMessages();
			}
            else
            {
                IxlaRiaLog.LogError( "=> Delete Inbox Message Error: " + NimbleErrorUtilities.ConvertToString(response));
            }
			
			OnDone();
		}
		
		private void ClearLocalMessages()
		{
			var inboxDatabase = GetInboxDatabase();
			
			if (null != inboxDatabase)
			{
				IxlaRiaLog.Log( "=> Clearing all local inbox messages from database.");
				inboxDatabase.Clear();
			}
		}
	}
}
