/*
 * Toast screen that shows one chat message, then closes itself after a delay through a coroutine.
 * GenerateMessage stores the records for the mediator and builds the text. One of the two
 * AutoDismiss methods picks the delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.signal.impl;

namespace IxlaRia
{
	public class ToasterViewAutoCloseSignal : Signal{}
		
	public class ToasterView : ScreenView
	{
		public Text PlayerChatInviteText;
		
		public ChatEventRecord InChatEventRecord;
		public FriendRecord InFriendRecord;
		
		private float TimeToDismiss = 0;
		public float SecondsOnScreen = 3.5f;
		public float SecondsOnScreenWhileInQueue = 2.5f;
		public int MaxChatMessageLength = 200;
		
		public void AutoDismissQueued()
		{
			TimeToDismiss = SecondsOnScreenWhileInQueue;
			// TimeToDismiss must be set first, because StartCoroutine runs up to the
			// WaitForSeconds at once and reads the value there.
			StartCoroutine(WaitAndRetractToaster());
		}
		
		public void AutoDismissRegular()
		{
			TimeToDismiss = SecondsOnScreen;
			StartCoroutine(WaitAndRetractToaster());
		}
			
		public void GenerateMessage(ChatEventRecord chatEventRecord, FriendRecord friendRecord)
		{
		
			InChatEventRecord = chatEventRecord;
			InFriendRecord = friendRecord;

			string message;
			if(chatEventRecord.EventType == ChatEventRecord.ChatEventType.DirectChatEvent)
			{
				message = string.Format("{0}: {1}", friendRecord.DisplayName, chatEventRecord.Message);
			}
			else
			{
				message = chatEventRecord.Message;
			}
			
			// A 250-character message becomes its first 200 characters plus "...", 203 characters
			// in all.
			if(message.Length > MaxChatMessageLength)
			{
				message = string.Format("{0}...", message.Substring(0, MaxChatMessageLength));
			}
			
			PlayerChatInviteText.text = message;
			
		}
		
		protected IEnumerator WaitAndRetractToaster() {
			yield return new WaitForSeconds(TimeToDismiss);
			Close();
		}
	}
}
