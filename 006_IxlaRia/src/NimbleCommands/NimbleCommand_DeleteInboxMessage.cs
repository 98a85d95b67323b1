/*
 * Deletes one inbox record. Debug records are removed from the local database with no server call.
 * Other records are deleted on the server by message id and removed locally once the server
 * confirms. Every path ends in OnDone, and status is set only in the not-ready case.
 */
using IxlaRia;

namespace NimbleCommands
{
	public class NimbleCommand_DeleteInboxMessage : NimbleCommand
	{
		private InboxRecord InboxRecord;
		
		public NimbleCommand_DeleteInboxMessage (InboxRecord inboxRecord) : base ()
		{
			InboxRecord = inboxRecord;
		}

		protected override void StartCommand()
		{
			DeleteMessage();
		}

		private void DeleteMessage()
		{
			if (!NimbleNexus.IsReady)
			{
				status = "NimbleNotReady";
				OnDone();
				return;
			}
			
			if (InboxRecord.IsDebugMessage)
			{
				// Don't try to delete debug messages on the server, just remove from local database.
				RemoveLocalMessage();
				OnDone();
				return;
			}

			IxlaRiaLog.Log ("=> Starting delete inbox message " + InboxRecord.MessageId + "..");
			
			NimbleInbox.DeleteMessage(InboxRecord.MessageId, OnMessageDeleted);
		}

		private void OnMessageDeleted(NimbleBridge_Error response)
		{
			if (NimbleErrorUtilities.IsSuccess( response ))
			{
				IxlaRiaLog.Log( "=> Inbox message deleted successfully." );
				
				RemoveLocalMessage();
			}
            else
            {
                // On failure the local record stays in the database.
                IxlaRiaLog.LogError( "=> Delete Inbox Message Error: " + NimbleErrorUtilities.ConvertToString(response));
            }
			
			OnDone();
		}

		private void RemoveLocalMessage()
		{
			var inboxDatabase = GetInboxDatabase();
			
			if (null != inboxDatabase)
			{
				IxlaRiaLog.Log( "=> Removing local inbox message from database.");
				inboxDatabase.Remove(InboxRecord);
			}
		}
		
	}
}
