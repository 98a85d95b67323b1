using BravoNor.Application;

namespace BravoNor.UI
{
	/// <summary>
	/// Turns on the bottom HUD's buttons.
	/// </summary>
	public class EnableBottomHudCommand : HeroesCommand
	{
		[Inject]
		public EnableBottomHudSignal EnableBottomHudSignal { private get; set; }

		public override void Execute()
		{
			EnableBottomHudSignal.Dispatch();
		}
	}
}
