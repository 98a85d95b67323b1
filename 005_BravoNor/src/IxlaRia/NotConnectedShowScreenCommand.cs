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

		[Inject]
		public IxlaRiaWrapper IxlaRiaWrapper { get; set; }

		#endregion

		/// <summary>
		/// Loads the screen at the NetworkUnavailable prefab key; its Try Again runs the connection
		/// gate that found the network down again.
		/// </summary>
		public override void Execute()
		{
			NotConnectedView view = ScreenLoader.LoadScreenView<NotConnectedView>(PrefabPathConfigKey.NetworkUnavailable);
			if (view != null)
			{
				view.Response = IxlaRiaWrapper.LastConnectionGateResponse;
			}
		}
	}
}
