/*
 * InboxShowViewSignal carries no data. The binder maps it to InboxShowViewCommand, which asks the
 * singleton InboxController to open the inbox screen.
 */
using strange.extensions.command.impl;
using strange.extensions.signal.impl;
using UnityEngine;

namespace IxlaRia
{
	public class InboxShowViewSignal : Signal
	{ 
	}

	public class InboxShowViewCommand : Command
	{
		#region Dependencies

		[Inject]
		public InboxController InboxController { private get; set; }

		#endregion

		public override void Execute()
		{
			InboxController.ShowInboxView();
		}
	}
}
