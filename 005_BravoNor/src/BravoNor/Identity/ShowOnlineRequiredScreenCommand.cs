using BravoNor.Application;
using IxlaRia;

namespace BravoNor.Identity
{
	/// <summary>
	/// Another identity was picked offline: the social framework's not-connected screen shows,
	/// through its connection gate, whose check the screen's Try Again runs again.
	/// </summary>
	public class ShowOnlineRequiredScreenCommand : HeroesCommand
	{
		public override void Execute()
		{
			IxlaRiaInterface ixlaRia = IxlaRiaWrapper.Instance.ixlaRiaInterface;
			ixlaRia.DoNetworkConnectionGate(null, ixlaRia.DispatchSignal<ShowNetworkNotAvailableScreenSignal>);
		}
	}
}
