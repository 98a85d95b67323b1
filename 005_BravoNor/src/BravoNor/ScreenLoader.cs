namespace BravoNor
{
	/// <summary>
	/// Loads screens in Blocking or Async variants and pops screens either by count or by screen
	/// name.
	/// </summary>
	public interface ScreenLoader
	{
        void Initialize();

        void OverlayScreenBlocking(LoadableScreen request);

        void OverlayScreenAsync(LoadableScreen request);

        void OverlayAndHideScreenAsync(LoadableScreen request);

        /// <summary>
        /// Pops screens until screenName is at top, then overlays the new screen.
        /// </summary>
        void PopToScreenAndOverlayAsync(string screenName, LoadableScreen request);

        void ReplaceScreenAsync(LoadableScreen request);

        /// <summary>
        /// Replaces the current screen's objects but keeps it on the stack beneath the new one.
        /// </summary>
        void ReplaceScreenAndMaintainAsync(LoadableScreen request);

        /// <summary>
        /// Push keeps the current screen loaded beneath the new one, so its non-weak bindings stay
        /// alive. Replace is the other choice.
        /// </summary>
        void ShowScreenAsync(LoadableScreen request, ScreenStackType stackType);

        void PopScreensAndShowPrevious(int popCount);

        void PopScreensAndShowPrevious();

        void PopScreens(int popCount);

        void PopScreen();

        void PopScreenByName(string screenName);
        
        void PopToScreen(string screenName);
        
        void PopAllAndShow(LoadableScreen request);
        
        void DisableInteractionOnTopScreen();

        string GetCurrentScreenName();

        ScreenRequest GetTopScreen();
	}
}
