/*
 * Declines a friend invitation on the server, finishing with Success, with Fail on an error, or
 * with NimbleNotReady and no call. Unlike the accept command, it leaves the local invitations
 * database unchanged.
 */
using IxlaRia;

namespace NimbleCommands
{
	public class NimbleCommand_Invitation_Decline : NimbleCommand
	{
		private string friendUserId;

		public NimbleCommand_Invitation_Decline (string userId) : base ()
		{
			this.friendUserId = userId;
		}
		
		protected override void StartCommand ()
		{
			DeclineInvitation (friendUserId);
		}

		public void DeclineInvitation (string userId)
		{
			if (!NimbleNexus.IsReady)
			{
				status = "NimbleNotReady";
				OnDone();
				return;
			}
			
			NimbleFriends.DeclineInvitation(userId, DeclineInvitationCallback);
		}

		private void DeclineInvitationCallback(NimbleBridge_Error error)
		{
			if(error != null && !error.IsNull())
			{
				IxlaRiaLog.LogError("==> Decline Invitation Error: " + error.GetReason());
                
				status = Carrot.CommandStatus.Fail;
				OnDone();
				return;
			}
			IxlaRiaLog.Log ("=> Successfully decline invitation");
			
			status = Carrot.CommandStatus.Success;
			OnDone();
		}
	}
}
