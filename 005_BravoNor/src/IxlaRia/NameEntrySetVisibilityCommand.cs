/*
 * NameEntrySetVisibilitySignal carries SocialViewVisibilityParams. Its command supports only Show,
 * which opens the name entry screen through the controller; Hide and Toggle just log an error.
 */
using System;
using strange.extensions.command.impl;
using strange.extensions.signal.impl;
using UnityEngine;

namespace IxlaRia
{
	public class NameEntrySetVisibilitySignal : Signal<SocialViewVisibilityParams>
	{
	}

	public class NameEntrySetVisibilityCommand : Command
	{
		#region Dependencies

		[Inject]
		public NameEntryController Controller { get; set; }

		[Inject]
		public SocialViewVisibilityParams Params { get; set; }

		#endregion

		public override void Execute()
		{
			// Any other action value matches no case and does nothing.
			switch (Params.Action)
			{
				case SocialViewLayerAction.Hide:
					IxlaRiaLog.LogError ("NameEntrySetVisibility: Hide Unsupported");
					break;
				case SocialViewLayerAction.Show:
					Controller.ShowNameEntryView();
					break;
				case SocialViewLayerAction.Toggle:
					IxlaRiaLog.LogError ("NameEntrySetVisibility: Toggle Unsupported");
					break;
			}
		}
	}
}
