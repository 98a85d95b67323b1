/*
 * Mediator for the toast view. Pressing the close button closes the toast and opens chat with the
 * toast's friend, but only when the chat event allows it; otherwise the press is ignored.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace IxlaRia
{
	public class ToastViewMediator : ScreenMediator
	{
		[Inject]
		public ToasterView View{get; set;}
		
		protected override void OnCloseButtonClicked()
		{
			if(View.InChatEventRecord.AllowToastPressToChat()){
				base.OnCloseButtonClicked();
				ChatShowViewSignal.Dispatch(View.InFriendRecord);
			}
		}
		
		[Inject]
		public ChatShowViewSignal ChatShowViewSignal {get;set;}
		
		[Inject]
		public ToasterController ToasterController {get;set;}
	}
}
