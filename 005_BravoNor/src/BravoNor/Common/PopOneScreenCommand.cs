/*
 * Command that pops exactly one screen through ScreenLoader and shows the one beneath it.
 */
using BravoNor.Application;

namespace BravoNor.Common
{
    public class PopOneScreenCommand : HeroesCommand
	{
		[Inject]
		public ScreenLoader ScreenLoader { private get; set; }

		public override void Execute()
		{
			ScreenLoader.PopScreensAndShowPrevious(1);
		}
	}
}
