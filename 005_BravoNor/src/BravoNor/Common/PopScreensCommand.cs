/*
 * Command that pops the injected PopCount of screens through ScreenLoader and shows the screen
 * then on top.
 */
using BravoNor.Application;

namespace BravoNor.Common
{
	public class PopScreensCommand : HeroesCommand
	{
		[Inject]
		public ScreenLoader ScreenLoader { private get; set; }

		[Inject]
		public int PopCount { private get; set; }

		public override void Execute()
		{
			ScreenLoader.PopScreensAndShowPrevious(PopCount);
		}
	}
}
