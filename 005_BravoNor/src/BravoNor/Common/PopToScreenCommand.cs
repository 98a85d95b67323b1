/*
 * Command that unwinds the ScreenLoader stack down to the screen named by the injected ScreenName.
 */
using BravoNor.Application;


namespace BravoNor.Common
{
	public class PopToScreenCommand : HeroesCommand
	{
		[Inject]
		public ScreenLoader ScreenLoader { private get; set; }

		[Inject]
		public string ScreenName { private get; set; }

		public override void Execute()
		{
			ScreenLoader.PopToScreen(ScreenName);
		}
	}
}
