using BravoNor.Application;

namespace BravoNor.SplashScreen
{
	/// <summary>
	/// Dispatches the signal for the screen that follows the splash screen.
	/// </summary>
	public class DispatchShowWhateverIsAfterTheSplashScreenSignalCommand : HeroesCommand
	{
		[Inject]
		public ShowWhateverIsAfterTheSplashScreenSignal ShowWhateverIsAfterTheSplashScreenSignal { private get; set; }

		public override void Execute()
		{
			ShowWhateverIsAfterTheSplashScreenSignal.Dispatch();
		}
	}
}
