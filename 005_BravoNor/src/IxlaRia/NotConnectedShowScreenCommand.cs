using strange.extensions.command.impl;
using strange.extensions.signal.impl;
using UnityEngine;

namespace IxlaRia
{
	public class ShowNetworkNotAvailableScreenSignal : Signal
	{
	}

	public class ShowNetworkNotAvailableScreenCommand : Command
	{
		#region Dependencies

		[Inject]
		public IScreenLoader ScreenLoader { get; set; }

		#endregion

		/// <summary>
		/// Loads the screen at the NetworkUnavailable prefab key. The returned view is not kept.
		/// </summary>
		public override void Execute()
		{
			ScreenLoader.LoadScreenView<NameEntryView>(PrefabPathConfigKey.NetworkUnavailable);
		}
	}
}
