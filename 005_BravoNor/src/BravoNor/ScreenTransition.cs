using System.Collections;
using BravoNor.Common;
using BravoNor.Social;
using BravoNor.UI;
using UnityEngine;

namespace BravoNor
{
	/// <summary>
	/// One queued change of screens: loads the next screen, destroys the screens it replaces,
	/// leaves only the top screen interactive, applies the next screen's top-HUD config, sends its
	/// presence to friends (a screen with none leaves the presence as it is) and tells listeners the
	/// transition is finished.
	/// </summary>
	public class ScreenTransition
	{
		public readonly string FromScreenName;
		public readonly string ToScreenName;

		public ScreenRequest NextScreen;
		public ScreenDestroyer ScreenDestroyer;
		public ScreenLoadingStrategy LoadStrategy;
		public ScreenStack ScreenStack;

		private readonly ResourceInstantiator ResourceInstantiator;
		private readonly ScreenTransitionFinishedSignal ScreenTransitionFinishedSignal;
		private readonly TopHudConfigStack TopHudConfigStack;
		private readonly SocialService SocialService;

		public ScreenTransition(string fromScreenName, string toScreenName, ResourceInstantiator resourceInstantiator,
			ScreenTransitionFinishedSignal screenTransitionFinishedSignal, TopHudConfigStack topHudConfigStack, SocialService socialService)
		{
			FromScreenName = fromScreenName;
			ToScreenName = toScreenName;
			ResourceInstantiator = resourceInstantiator;
			ScreenTransitionFinishedSignal = screenTransitionFinishedSignal;
			TopHudConfigStack = topHudConfigStack;
			SocialService = socialService;
		}

		public IEnumerator Run()
		{
			Debug.Log("Screen transition " + FromScreenName + " -> " + ToScreenName);
			// The strategy was picked when the transition was asked for; a screen loaded by an
			// earlier transition since then is not loaded again.
			var loads = NextScreen.RootGameObject != null && NextScreen.NeedsToLoad && LoadStrategy.Mode != ScreenLoadingStrategy.LoadMode.None;
			if (loads)
			{
				yield return LoadStrategy.Load(NextScreen, ResourceInstantiator);
			}
			ScreenDestroyer.DestroyScreens(NextScreen);

			// A screen popped again before this transition ran is not shown.
			if (!ScreenStack.Contains(NextScreen) || NextScreen.RootGameObject == null)
			{
				yield break;
			}
			if (loads)
			{
				NextScreen.Request.OnScreenLoaded();
			}

			var isTop = ScreenStack.TryPeekScreenStack() == NextScreen;
			if (isTop)
			{
				var belowTop = ScreenStack.FindScreen(FromScreenName);
				if (belowTop != null && belowTop != NextScreen)
				{
					belowTop.SetIsInteractive(false);
				}
				var prefabListScreen = NextScreen.Request as PrefabListLoadableScreen;
				if (prefabListScreen != null && prefabListScreen.ScreenConfig.HudConfig != null)
				{
					TopHudConfigStack.SetScreenConfig(prefabListScreen.ScreenConfig.HudConfig);
				}
				// The status id is the key's name in capitals (Busy: the framework's BUSY).
				if (prefabListScreen != null && prefabListScreen.ScreenConfig.Presence != HeroesPresenceKey.None)
				{
					SocialService.SetPresenceStatus(prefabListScreen.ScreenConfig.Presence.ToString().ToUpperInvariant());
				}
			}
			NextScreen.Request.OnScreenTransitionComplete();
			if (isTop && NextScreen.Request.IsShouldBeInteractive())
			{
				NextScreen.SetIsInteractive(true);
				NextScreen.Request.OnScreenInteractive();
			}
			ScreenTransitionFinishedSignal.Dispatch(NextScreen);
		}
	}
}
