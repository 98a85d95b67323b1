/*
 * Mediator for InboxListView that adds nothing beyond ScreenMediator.
 */
using strange.extensions.mediation.impl;

namespace IxlaRia
{
	public class InboxListMediator : ScreenMediator
	{
		#region Dependencies

		[Inject]
		public InboxListView View { private get; set; }

		#endregion
	}
}
