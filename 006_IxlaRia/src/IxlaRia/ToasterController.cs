/*
 * Shows chat toasts one at a time: the first request loads a toast view, and later requests are
 * queued until it closes. When the view's closed signal fires, queued items are replayed with the
 * shorter queued display time. Toasts from someone the player is already chatting with are
 * skipped, both when first requested and when replayed.
 */
using System.Collections.Generic;

namespace IxlaRia
{
	public class ToasterController
	{
		private ToasterView ToasterView;
		
		private struct ToasterQueueItem
		{
			public ToasterQueueItem(ChatEventRecord chatEventRecord, FriendRecord friendRecord)
			{
				ChatEventRecord = chatEventRecord;
				FriendRecord = friendRecord;
			}
			public ChatEventRecord ChatEventRecord;
			public FriendRecord FriendRecord;
		}
		
		Queue<ToasterQueueItem> ToasterQueue = new Queue<ToasterQueueItem>(); 
		
		[Inject]
		public IScreenLoader ScreenLoader{ get; set; }
		[Inject]
		public PlayerChatController PlayerChatController{ get; set; }
		
		public void ShowToasterView(ChatEventRecord chatEventRecord, FriendRecord friendRecord, bool isQueuedItem = false)
		{
			IxlaRiaLog.Log("ShowToasterView " + chatEventRecord.Message);
			
			if(PlayerChatController.IsInChatWith(chatEventRecord.PersonaId))
			{
				//Do nothing cuz we're already in chat with that person
			}
			else
			{
				if(ToasterView == null)
				{
					ToasterView = ScreenLoader.LoadView<ToasterView>(GlobalValues.TOASTERVIEW_PREFAB);

					if(isQueuedItem)
					{
						ToasterView.AutoDismissQueued();
					}
					else
					{
						ToasterView.AutoDismissRegular();
					}
					
					IxlaRiaLog.Log("ShowToasterView ShowNow");
					
					ToasterView.GenerateMessage(chatEventRecord, friendRecord);

					// Uses AddOnce because each loaded view closes once, and the next toast gets
					// its own view and subscription.
					ToasterView.OnViewClosedSignal.AddOnce(OnToasterViewDone);			
					
				}else{
					
					IxlaRiaLog.Log("ShowToasterView Queued");
					
					ToasterQueueItem item = new ToasterQueueItem(chatEventRecord, friendRecord);
					ToasterQueue.Enqueue(item);
				
				}
			}
		}
		
		public void OnToasterViewDone()
		{
			ToasterView = null;
			
			// Loops because a replayed item may show nothing. With B and C queued and B's sender
			// now in chat, B is dropped and C is shown.
			while(ToasterView == null && ToasterQueue.Count > 0)
			{
				ToasterQueueItem item = ToasterQueue.Dequeue();
				ShowToasterView(item.ChatEventRecord, item.FriendRecord, true);
			}
		}
	}
}
