/*
 * Drives the whole app through the host's start and the engine loop, then checks what shows up in
 * the scene tree, the bundle cache, the sound engine and the localization mapper. Each test calls
 * Start, which returns the app context's injection binder and hooks the download-complete signal
 * so it sets DownloadComplete. The test then steps frames with RunUntil or RunFrames before it
 * asserts. The constructor points the temporary cache at this test's data folder, clears the
 * bundle server root and resets the sound engine, so every test begins with nothing cached and no
 * bank loaded. Tests that need a broken server copy the streaming-assets server into their own
 * folder and set the root to that copy.
 */
using System;
using System.IO;
using System.Linq;
using AudioEngine;
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.ComingSoonScreen;
using BravoNor.Game;
using BravoNor.HeadQuarters;
using BravoNor.UI;
using BravoNor.Utilities;
using strange.extensions.injector.api;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace BravoNor.Tests
{
	/// <summary>
	/// The app's start, content delivery, screens, HUD, audio and localization, from the host's
	/// start, each test on a fresh bundle cache.
	/// </summary>
	public class AppStartAndScreensTests : Scene
	{
		/// <summary>
		/// Only the listener that Start adds to the download-complete signal sets this. It stays
		/// false while a download has failed and is waiting for retry.
		/// </summary>
		private bool DownloadComplete;

		public AppStartAndScreensTests()
		{
			// xUnit makes a new instance for each test, so this runs before every test, and the
			// cache under DataFolder keeps one test's bundles out of another.
			Environment.SetEnvironmentVariable("UNITY_TEMPORARY_CACHE_PATH", Path.Combine(DataFolder, "cache"));
			// Null removes the variable, so Start uses the default server root unless the test has
			// already set its own copy.
			Environment.SetEnvironmentVariable("BRAVONOR_BUNDLE_SERVER_ROOT", null);
			SoundEngine.Reset();
		}

		private IInjectionBinder Start()
		{
			Host.Host.Start();
			// GameObject.Find gets the root that the host's start created, and its AppRoot's
			// context is cast to the app's AppContext. Any other context type makes this cast
			// throw InvalidCastException.
			var context = (BravoNor.Application.AppContext)GameObject.Find("ApplicationRoot").GetComponent<AppRoot>().context;
			context.injectionBinder.GetInstance<AssetBundleDownloadCompleteSignal>().AddListener(() => DownloadComplete = true);
			return context.injectionBinder;
		}

		/// <summary>
		/// EngineLoop.RunUntil returns false when the condition never held within the limits given,
		/// and that fails the test with "timed out".
		/// </summary>
		private static void RunUntil(Func<bool> condition)
		{
			Assert.True(EngineLoop.RunUntil(condition, 600, 5), "timed out");
		}

		/// <summary>
		/// Paths are relative to ApplicationRoot. GameObject.Find gives null when nothing matches,
		/// which is how the tests assert that a screen is gone.
		/// </summary>
		private static GameObject Find(string path)
		{
			return GameObject.Find("ApplicationRoot/" + path);
		}

		/// <summary>
		/// EventSystem.Click returns false when there is nothing to click, for example when Find
		/// found no object, and the test then fails naming the path.
		/// </summary>
		private static void Click(string path)
		{
			Assert.True(EventSystem.Click(Find(path)), "nothing to click at " + path);
		}

		[Fact]
		public void StartShowsInitScreenAndHudThenCachesEveryBundleAndLoadsTheMenuSoundBank()
		{
			var binder = Start();
			// Two frames run before the tree is read, and by then the init screen is present with
			// its mediator.
			EngineLoop.RunFrames(2);
			Assert.Contains("InitScreenUI [Canvas, InitScreenView, InitScreenViewMediator]", Host.Host.Tree());

			RunUntil(() => DownloadComplete);
			// Two more frames run after the download signal, and by then the tree shows the init
			// screen removed and the landing screen and both HUDs added.
			EngineLoop.RunFrames(2);

			var tree = Host.Host.Tree();
			Assert.DoesNotContain("InitScreenUI", tree);
			Assert.Contains("LandingScreen [Canvas, AndroidBackButtonHandler, LandingScreenView]", tree);
			Assert.Contains("TopHUD [Canvas, HudView, HudViewMediator]", tree);
			Assert.Contains("BottomHUD [BottomHudView, BottomHudViewMediator]", tree);
			Assert.True(Find("TopHUD/BottomHUD/StoreButton").GetComponent<UnityEngine.UI.Button>().interactable);
			// Each bundle must be cached at the exact hash given here. The asset paths manifest
			// must be written under AssetBundles/2 in DataFolder.
			Assert.True(Caching.IsVersionCached("localization", Hash128.Parse("6c6f63616c697a6174696f6e00000007")));
			Assert.True(Caching.IsVersionCached("soundbanks/menu", Hash128.Parse("736f756e6462616e6b736d656e750002")));
			Assert.True(SoundEngine.IsBankLoaded("menu"));
			Assert.True(File.Exists(Path.Combine(DataFolder, "AssetBundles", "2", "AssetPathsManifest")));

			// An override config wins over the screen's until it is removed; the gem counter shows the
			// inventory's gems.
			var gems = Find("TopHUD/GemCounter");
			// The gems are set before the override so that the counter's text can be checked once
			// the counter shows again.
			binder.GetInstance<BravoNor.Inventory.PlayerInventoryHolder>().GetLocalPlayerInventory().GemsEarned = 5;
			binder.GetInstance<OverrideTopHudConfigSignal>().Dispatch(TopHudConfig.HiddenConfig);
			Assert.False(gems.activeSelf);
			// Applying a visible config while the override is in place still leaves the counter
			// hidden.
			binder.GetInstance<ApplyTopHudConfigSignal>().Dispatch(TopHudConfig.VisibleConfig);
			Assert.False(gems.activeSelf);
			binder.GetInstance<RemoveOverrideTopHudConfigSignal>().Dispatch();
			Assert.True(gems.activeSelf);
			// The count shows the 5 set through GemsEarned above, read once the counter is active.
			Assert.Equal("5", Find("TopHUD/GemCounter/Count").GetComponent<TMPro.TextMeshProUGUI>().text);
		}

		[Fact]
		public void ABundleMissingOnTheServerShowsRetryAndRetryDownloadsItOnceItIsBack()
		{
			// This is the test's own copy of the server, so renaming files in it leaves the
			// streaming-assets server and the other tests untouched.
			var serverRoot = Path.Combine(DataFolder, "server");
			CopyFolder(Path.Combine(UnityEngine.Application.streamingAssetsPath, "Server"), serverRoot);
			var bank = Path.Combine(serverRoot, "Latest", "Android", "soundbanks", "menu");
			// Renaming the menu sound bank's folder makes that bundle missing on the server.
			// Moving the folder back later restores the same path.
			Directory.Move(bank, bank + ".away");
			Environment.SetEnvironmentVariable("BRAVONOR_BUNDLE_SERVER_ROOT", serverRoot);
			Start();

			RunUntil(() => Find("InitScreenUI/RetryButton") != null);
			// The missing bundle keeps the download-complete signal from firing, and the status
			// reports one failure.
			Assert.False(DownloadComplete);
			Assert.Equal("1 failed", Find("InitScreenUI/Status").GetComponent<TMPro.TextMeshProUGUI>().text);
			Assert.Equal("Retry", Find("InitScreenUI/RetryButton/Label").GetComponent<TMPro.TextMeshProUGUI>().text);

			// The bank is put back before the click, so the retry finds it. Once the download
			// completes, the retry button is gone from the tree.
			Directory.Move(bank + ".away", bank);
			Click("InitScreenUI/RetryButton");
			RunUntil(() => DownloadComplete);

			Assert.True(SoundEngine.IsBankLoaded("menu"));
			Assert.Null(Find("InitScreenUI/RetryButton"));
		}

		[Fact]
		public void AFailedManifestDownloadOnAFreshInstallShowsRetryAndRetryGoesOnToTheLandingScreen()
		{
			var serverRoot = Path.Combine(DataFolder, "server");
			CopyFolder(Path.Combine(UnityEngine.Application.streamingAssetsPath, "Server"), serverRoot);
			var version = Path.Combine(serverRoot, "Latest", "Android", "ManifestVersion");
			// Moving ManifestVersion away makes the manifest download fail, and the cache is empty
			// because the constructor pointed it at this test's folder.
			File.Move(version, version + ".away");
			Environment.SetEnvironmentVariable("BRAVONOR_BUNDLE_SERVER_ROOT", serverRoot);
			Start();

			RunUntil(() => Find("InitScreenUI/RetryButton") != null);
			// Frames keep running while the file is still missing, before it is put back and retry
			// is clicked.
			EngineLoop.RunFrames(5);
			File.Move(version + ".away", version);
			Click("InitScreenUI/RetryButton");
			RunUntil(() => DownloadComplete);
			EngineLoop.RunFrames(2);

			Assert.NotNull(Find("LandingScreen/LandingScreen"));
		}

		[Fact]
		public void PopupsOpenOverTheTopScreenAndCloseBackToIt()
		{
			var binder = Start();
			RunUntil(() => DownloadComplete);
			var loader = binder.GetInstance<ScreenLoader>();

			// Each show signal is followed by three frames before the current screen or its text
			// is checked.
			binder.GetInstance<ShowComingSoonScreenSignal>().Dispatch();
			EngineLoop.RunFrames(3);
			Assert.Equal("ComingSoon", loader.GetCurrentScreenName());
			Assert.Equal("Coming soon!", Find("ComingSoon/ComingSoon/Message").GetComponent<TMPro.TextMeshProUGUI>().text);

			binder.GetInstance<ShowContentLockedSignal>().Dispatch();
			EngineLoop.RunFrames(3);
			// Closing the content-locked popup with its back button leaves ComingSoon current and
			// removes ContentLocked from the tree.
			Click("ContentLocked/ContentLocked/BackButton");
			EngineLoop.RunFrames(3);
			Assert.Equal("ComingSoon", loader.GetCurrentScreenName());
			Assert.Null(Find("ContentLocked"));

			var edited = false;
			// This popup opens under UnknownScreenName and does not change the current screen. Its
			// text shows NumCardsCurrentlyInDeck (12), and its edit button calls
			// OnEditTeamPressed.
			binder.GetInstance<ShowTeamTooSmallSignal>().Dispatch(new TeamTooSmallBoxParameters
			{
				TheMissingDeckComponent = TeamTooSmallBoxParameters.MissingDeckComponent.Teammates,
				NumCardsCurrentlyInDeck = 12,
				OnEditTeamPressed = () => edited = true
			});
			EngineLoop.RunFrames(3);
			Assert.Equal("You have 12 teammates.", Find("UnknownScreenName/TeamTooSmallPopup/NumInDeck").GetComponent<TMPro.TextMeshProUGUI>().text);
			Click("UnknownScreenName/TeamTooSmallPopup/EditTeamButton");
			EngineLoop.RunFrames(3);
			Assert.True(edited);
			Assert.Equal("ComingSoon", loader.GetCurrentScreenName());

			// Popping one screen from ComingSoon returns to LandingScreen and removes ComingSoon
			// from the tree.
			binder.GetInstance<PopScreensSignal>().Dispatch(1);
			EngineLoop.RunFrames(3);
			Assert.Equal("LandingScreen", loader.GetCurrentScreenName());
			Assert.Null(Find("ComingSoon"));
		}

		[Fact]
		public void PopToAScreenNotOnTheStackThrowsAndLeavesTheStackAsItWas()
		{
			var binder = Start();
			var loader = binder.GetInstance<ScreenLoader>();
			// No wait for the download comes before this dispatch, and LandingScreen is expected
			// not to be on the stack yet.
			binder.GetInstance<ShowComingSoonScreenSignal>().Dispatch();

			// Popping to a screen that is not on the stack throws. BackOutOfHeadQuartersSignal
			// fails the same way, and its exception comes out of Dispatch.
			Assert.Throws<ScreenNotFoundOnStackException>(() => loader.PopToScreen("LandingScreen"));
			Assert.Throws<ScreenNotFoundOnStackException>(() => binder.GetInstance<BackOutOfHeadQuartersSignal>().Dispatch());
			// After three frames ComingSoon is still current and shown, so neither failed pop
			// changed the stack.
			EngineLoop.RunFrames(3);
			Assert.Equal("ComingSoon", loader.GetCurrentScreenName());
			Assert.NotNull(Find("ComingSoon/ComingSoon"));
		}

		[Fact]
		public void TransitionsQueuedInOneFrameRunInOrderAndAPoppedScreenIsNeverShown()
		{
			var binder = Start();
			RunUntil(() => DownloadComplete);
			EngineLoop.RunFrames(3);
			var loader = binder.GetInstance<ScreenLoader>();
			var shown = new System.Collections.Generic.List<string>();
			// Records each screen's name as its transition finishes, in the order the transitions
			// finish.
			binder.GetInstance<ScreenTransitionFinishedSignal>().AddListener(screen => shown.Add(screen.Name));

			// Two overlays are queued in one frame, and after six frames both have finished in the
			// order queued. HeadQuarters is built from the ContentLocked prefab, because only its
			// name matters here.
			loader.OverlayScreenAsync(Screen(binder, "ComingSoon", "Prefabs/UI/ComingSoon"));
			loader.OverlayScreenAsync(Screen(binder, "HeadQuarters", "Prefabs/UI/ContentLocked"));
			EngineLoop.RunFrames(6);
			Assert.Equal(new[] { "ComingSoon", "HeadQuarters" }, shown);

			// An overlay, a pop and a back-out are all issued before any frame runs. The current
			// screen name already reads LandingScreen at once.
			loader.OverlayScreenAsync(Screen(binder, "Narrative", "Prefabs/UI/ComingSoon"));
			loader.PopScreens(1);
			binder.GetInstance<BackOutOfHeadQuartersSignal>().Dispatch();
			Assert.Equal("LandingScreen", loader.GetCurrentScreenName());

			EngineLoop.RunFrames(6);
			// Only LandingScreen finishes a transition after the pops. Narrative was queued and
			// popped in the same frame and is never shown, and none of the popped screens stays in
			// the tree.
			Assert.Equal(new[] { "ComingSoon", "HeadQuarters", "LandingScreen" }, shown);
			Assert.NotNull(Find("LandingScreen/LandingScreen"));
			Assert.Null(Find("ComingSoon"));
			Assert.Null(Find("HeadQuarters"));
			Assert.Null(Find("Narrative"));
		}

		[Fact]
		public void TappingThroughTheZombieHeadquartersNarrativeAsksForTheZombieHeadquarters()
		{
			var binder = Start();
			RunUntil(() => DownloadComplete);
			// Null until the signal fires, so the test can tell no call apart from a call that
			// passed false.
			bool? shownAfterNarrative = null;
			binder.GetInstance<ShowZombieHeadQuartersSignal>().AddListener(afterNarrative => shownAfterNarrative = afterNarrative);
			// The narrative view is built by hand under ApplicationRoot, with two panels as its
			// children.
			var narrative = new GameObject("ZombieHqNarrative");
			narrative.transform.SetParent(GameObject.Find("ApplicationRoot").transform);
			var panels = new[] { new GameObject("Panel0"), new GameObject("Panel1") };
			foreach (var panel in panels)
			{
				panel.transform.SetParent(narrative.transform);
			}
			// The object is inactive while the view is added, so Panels is already set when it
			// becomes active.
			narrative.SetActive(false);
			narrative.AddComponent<ZombieHeadquartersNarrativeScreenView>().Panels = panels;
			narrative.SetActive(true);
			EngineLoop.RunFrames(1);
			// After one frame only the first panel is active.
			Assert.False(panels[1].activeSelf);

			// A click on the first panel shows the next one. A click on the last panel dispatches
			// ShowZombieHeadQuartersSignal with true.
			EventSystem.Click(narrative);
			Assert.True(panels[1].activeSelf);
			Assert.Null(shownAfterNarrative);
			EventSystem.Click(narrative);

			Assert.True(shownAfterNarrative);
		}

		[Fact]
		public void SoundEventsPlayFromTheLoadedMenuBankOnly()
		{
			var binder = Start();
			RunUntil(() => DownloadComplete);

			EngineLoop.RunFrames(2);
			// Clicking the gem counter plays its own tap event ahead of the two dispatched ones.
			Click("TopHUD/GemCounter");
			binder.GetInstance<GenericSoundSignal>().Dispatch(new GenericSoundData("Play_GUI_Popup_Open"));
			// Only the event in the loaded menu bank plays. Play_Unknown is dropped, and Played
			// keeps the order of playing.
			binder.GetInstance<GenericSoundSignal>().Dispatch(new GenericSoundData("Play_Unknown"));

			Assert.Equal(new[] { "Play_GUI_Tap_TopHUD_GemCounter", "Play_GUI_Popup_Open" }, SoundEngine.Played.ToArray());
		}

		[Fact]
		public void LocalizedStringsComeFromTheCachedBundleAndUnknownKeysStayKeys()
		{
			var binder = Start();
			var mapper = binder.GetInstance<LocalizationMapper>();
			// Before the localization bundle is cached, TranslateString returns the key itself.
			Assert.Equal("BUTTON_OK", mapper.TranslateString("BUTTON_OK"));

			RunUntil(() => DownloadComplete);

			// After the download the same mapper instance returns the bundle's strings. Format
			// placeholders stay unfilled, and an unknown key still comes back as itself.
			Assert.Equal("OK", mapper.TranslateString("BUTTON_OK"));
			Assert.Equal("You need at least {0} teammates, and at most {1}, to play.", mapper.TranslateString("YOU_NEED_AT_LEAST_X_TO_PLAY"));
			Assert.Equal("NO_SUCH_KEY", mapper.TranslateString("NO_SUCH_KEY"));
		}

		/// <summary>
		/// Gets a PrefabListLoadableScreen from the binder, names it and appends one prefab path to
		/// its list. The name need not match the prefab.
		/// </summary>
		private static PrefabListLoadableScreen Screen(IInjectionBinder binder, string name, string prefab)
		{
			var screen = binder.GetInstance<PrefabListLoadableScreen>();
			screen.Name = name;
			screen.PrefabPaths.Add(prefab);
			return screen;
		}

		/// <summary>
		/// Copies every file and subfolder recursively. File.Copy throws when a target file already
		/// exists, so the target must not already hold these names.
		/// </summary>
		private static void CopyFolder(string from, string to)
		{
			Directory.CreateDirectory(to);
			foreach (var file in Directory.GetFiles(from))
			{
				File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
			}
			foreach (var dir in Directory.GetDirectories(from))
			{
				CopyFolder(dir, Path.Combine(to, Path.GetFileName(dir)));
			}
		}
	}
}
