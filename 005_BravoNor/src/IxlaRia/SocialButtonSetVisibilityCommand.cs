/*
 * SocialButtonSetVisibilitySignal carries SocialViewVisibilityParams. Its command maps Show and
 * Hide onto SocialButtonController and logs an error for Toggle, which it doesn't support.
 */
using System;
using strange.extensions.command.impl;
using strange.extensions.signal.impl;
using UnityEngine;

namespace IxlaRia
{
	public class SocialButtonSetVisibilitySignal : Signal<SocialViewVisibilityParams>
	{
	}

	public class SocialButtonSetVisibilityCommand : Command
	{
		#region Dependencies

		[Inject]
		public SocialButtonController SocialButtonController { get; set; }

		[Inject]
		public SocialViewVisibilityParams Params { get; set; }

		#endregion

		public override void Execute()
		{
			switch (Params.Action)
			{
				// With no loaded view, the controller's Hide returns without doing anything.
				case SocialViewLayerAction.Hide:
					SocialButtonController.HideSocialButton ();
					break;
				case SocialViewLayerAction.Show:
					SocialButtonController.ShowSocialButton ();
					break;
				case SocialViewLayerAction.Toggle:
					IxlaRiaLog.LogError ("SocialButtonSetVisibility: Toggle Unsupported");
					break;
			}
		}
	}
}
