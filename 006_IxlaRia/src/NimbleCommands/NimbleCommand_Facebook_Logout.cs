/*
 * Logs out of Facebook and reports Success at once, because Logout returns no result to check.
 */
using Carrot;
using IxlaRia;
using UnityEngine;
using UnityEngine.Serialization;
using SimpleJSON;

namespace NimbleCommands
{	
	/// <summary>
	/// Nimble command Facebook logout.
	/// </summary>
	public class NimbleCommand_Facebook_Logout : NimbleCommand
	{
		public NimbleCommand_Facebook_Logout () : base()
		{
		}
		
		protected override void StartCommand()
		{
			Logout();
		}
		
		#region Nimble_Facebook
		
		/// <summary>
		/// Logout of FB
		/// </summary>
		public void Logout () {
			IxlaRiaLog.Log("=> Attempting to log out of FB");
			
			NimbleFacebook.Logout();
			// The command finishes synchronously; StartCommand returns after OnDone.
			status = CommandStatus.Success;
			OnDone();
		}
		
		#endregion
	}
}
