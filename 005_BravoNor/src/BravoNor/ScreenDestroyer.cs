using System.Collections.Generic;

namespace BravoNor
{
	/// <summary>
	/// The screens a transition destroys once the next screen is loaded.
	/// </summary>
	public class ScreenDestroyer
	{
		private readonly List<ScreenRequest> Screens = new List<ScreenRequest>();

		public ScreenDestroyer()
		{
		}

		/// <summary>
		/// A null screen (nothing was on the stack) destroys nothing.
		/// </summary>
		public ScreenDestroyer(ScreenRequest screen)
		{
			if (screen != null)
			{
				Screens.Add(screen);
			}
		}

		public ScreenDestroyer(IEnumerable<ScreenRequest> screens)
		{
			Screens.AddRange(screens);
		}

		/// <summary>
		/// The screen being shown is skipped, so popping to a screen never destroys it.
		/// </summary>
		public void DestroyScreens(ScreenRequest nextScreen)
		{
			foreach (var screen in Screens)
			{
				if (screen != nextScreen)
				{
					screen.Destroy();
				}
			}
		}
	}
}
