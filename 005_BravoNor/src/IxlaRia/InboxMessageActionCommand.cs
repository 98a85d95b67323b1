/*
 * Runs when an inbox message's action button is pressed. An open-URL action opens Action.Data
 * through Application.OpenURL. Every other action type is forwarded with the message id to the
 * game through SocialInboxActionPassToGameSignal.
 */
using System;
using strange.extensions.command.impl;
using UnityEngine;
using UnityEngine.UI;

namespace IxlaRia
{
	public class InboxMessageActionCommand : Command
	{
		#region Signals

		[Inject]
		public SocialInboxActionPassToGameSignal SocialInboxActionPassToGameSignal { private get; set; }
		#endregion

		#region Data

		/// <summary>
		/// Record and Action are filled from the InboxMessageActionSignal dispatch that the binder
		/// maps to this command.
		/// </summary>
		[Inject]
		public InboxRecord Record { private get; set; }

		[Inject]
		public InboxAction Action { private get; set; }
		#endregion

		public override void Execute()
		{
			IxlaRiaLog.Log("Inbox Message Action Button Pressed for " + Record.Content.Format + " " + Record.MessageId + " with action " + Action.Type + " = [" + Action.Data + "]");

			if (Action.Type == InboxMessageActionTypes.ActionOpenURL)
			{
				IxlaRiaLog.Log("Opening URL " + Action.Data);
				Application.OpenURL(Action.Data);
			}
			else
			{
				IxlaRiaLog.Log("Sending unhandled " + Action.Data + " of type " + Action.Type + " to game");
				SocialInboxActionPassToGameSignal.Dispatch(Record.MessageId, Action);
			}
		}
	}


}
