/*
 * Command that asks the injected screen loader to show the network-not-available screen prefab.
 */
using strange.extensions.command.impl;
using IxlaRia;

namespace IxlaRia
{
	public class ShowNetworkNotAvailableScreenCommand : Command
	{
		[Inject]
		public IScreenLoader ScreenLoader { get; set; }
		public override void Execute()
		{
			ScreenLoader.LoadScreenView<NameEntryView>(GlobalValues.NETWORK_NOT_AVAILABLE_PREFAB);
		}
	}
}
