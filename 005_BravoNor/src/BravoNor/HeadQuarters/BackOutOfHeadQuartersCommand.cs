/*
 * Command that pops the screen stack back to the screen named LandingScreen.
 */
using BravoNor.Application;

namespace BravoNor.HeadQuarters
{
	internal class BackOutOfHeadQuartersCommand : HeroesCommand
	{
		[Inject]
		public ScreenLoader ScreenLoader
		{
			private get;
			set;
		}

		public override void Execute() 
		{
			ScreenLoader.PopToScreen("LandingScreen");
		}
	}
}
