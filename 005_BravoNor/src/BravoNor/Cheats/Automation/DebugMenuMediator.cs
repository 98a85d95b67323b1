using BravoNor.Utilities;
using strange.extensions.mediation.impl;

namespace BravoNor.Cheats.Automation
{
	/// <summary>
	/// Opens the debug menu on the entries the scopes give when asked (scopes with none are left
	/// out), and rebuilds the open menu when entries change.
	/// </summary>
	public class DebugMenuMediator : Mediator
	{
		[Inject]
		public DebugMenuComponent View { get; set; }

		[Inject]
		public RequestDebugEntriesSignal RequestDebugEntriesSignal { get; set; }

		[Inject]
		public AddDebugEntriesSignal AddDebugEntriesSignal { get; set; }

		[Inject]
		public DebugEntryHasChangedSignal DebugEntryHasChangedSignal { get; set; }

		private DebugEntryNode Root;

		public override void OnRegister()
		{
			View.OpenRequested.AddListener(ShowEntries);
			AddDebugEntriesSignal.AddListener(AddScope);
			DebugEntryHasChangedSignal.AddListener(OnEntryChanged);
		}

		public override void OnRemove()
		{
			View.OpenRequested.RemoveListener(ShowEntries);
			AddDebugEntriesSignal.RemoveListener(AddScope);
			DebugEntryHasChangedSignal.RemoveListener(OnEntryChanged);
		}

		private void ShowEntries()
		{
			Root = new DebugEntryNode { Name = "Debug" };
			RequestDebugEntriesSignal.Dispatch();
			View.Show(Root);
		}

		private void AddScope(DebugEntryNode scope)
		{
			if (Root != null && scope.Children.Count > 0)
			{
				Root.AddChild(scope);
			}
		}

		private void OnEntryChanged()
		{
			if (View.IsOpen)
			{
				ShowEntries();
			}
		}
	}
}
