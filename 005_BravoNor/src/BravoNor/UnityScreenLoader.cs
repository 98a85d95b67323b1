/*
 * Manages navigation between screens as a stack of ScreenRequest entries that starts with a stub
 * Background entry. Each public operation updates the stack right away, creating a root GameObject
 * when a new screen is pushed. It then enqueues a transition carrying the next screen, a
 * ScreenDestroyer holding the departing screens, a loading strategy and the stack itself. Plain
 * overlays pass an empty destroyer, while hide, replace and pop operations hand the departing
 * screens to it.
 */
using System.Collections.Generic;
using strange.extensions.context.api;
using UnityEngine;
using BravoNor.Common;

namespace BravoNor
{
    public class UnityScreenLoader : ScreenLoader
    {
        /// <summary>
        /// Passed to the GameObject constructor, but the object initializer renames the root to the
        /// screen name right after.
        /// </summary>
        private const string ROOT_OBJECT_NAME = "ScreenRoot";

        private readonly ScreenStack ScreenStack = new ScreenStack();
        /// <summary>
        /// Destroyer with no screens, shared by plain overlays so the screen underneath is left
        /// intact.
        /// </summary>
        private readonly ScreenDestroyer NullScreenDestroyer = new ScreenDestroyer();

        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject ContextView { private get; set; }

        [Inject]
        public ScreenTransitionFactory TransitionFactory { private get; set; }

        [Inject]
        public ScreenTransitionQueue TransitionQueue { private get; set; }

        [Inject]
        public ScreenLoadingStrategyFactory ScreenLoadingStrategyFactory { private get; set; }

        /// <summary>
        /// Runs after injection, so the stack holds Background before any screen call. That entry
        /// has no root object and is the target PopAllAndShow pops back to.
        /// </summary>
        [PostConstruct]
        public void Initialize()
        {
            PushFakeBackgroundScreen();
        }

        private void PushFakeBackgroundScreen()
        {
            var backgroundScreen = new ScreenRequest { Request = new StubLoadableScreen("Background"), Name = "Background" };
            ScreenStack.Push(backgroundScreen); 
        }

        public void OverlayScreenBlocking(LoadableScreen request)
        {
            // The previous top is read before the new screen is pushed, so the transition goes
            // from the current top to the new one.
            var previousScreen = ScreenStack.TryPeekScreenStack();
            // Differs from OverlayScreenAsync only in using the blocking loader.
            TransitionBetweenScreens(request, previousScreen, NullScreenDestroyer, ScreenLoadingStrategyFactory.CreateBlockingLoader());
        }

        public void OverlayScreenAsync(LoadableScreen request)
        {
            var previousScreen = ScreenStack.TryPeekScreenStack();
            TransitionBetweenScreens(request, previousScreen, NullScreenDestroyer, ScreenLoadingStrategyFactory.CreateAsyncLoader());
        }

        public void OverlayAndHideScreenAsync(LoadableScreen request)
        {
            var previousScreen = ScreenStack.TryPeekScreenStack();
            // The previous screen is handed to the destroyer but stays on the stack, so it can be
            // returned to later. PopScreens and PopToScreen rebuild a missing root object when
            // going back to it.
            var screenDestroyer = new ScreenDestroyer(previousScreen);
            TransitionBetweenScreens(request, previousScreen, screenDestroyer, ScreenLoadingStrategyFactory.CreateAsyncLoader());
        }

        public void PopToScreenAndOverlayAsync(string screenName, LoadableScreen request)
        {
            var previousScreen = ScreenStack.TryPeekScreenStack();
            // Entries above screenName are popped and given to the destroyer, and the new screen
            // is then pushed on top of what remains.
            var poppedScreens = ScreenStack.PopTo(screenName);
            var screenDestroyer = new ScreenDestroyer(poppedScreens);

            TransitionBetweenScreens(request, previousScreen, screenDestroyer, ScreenLoadingStrategyFactory.CreateAsyncLoader());
        }

        public void ReplaceScreenAsync(LoadableScreen request)
        {
            // The top entry is removed from the stack, not just peeked, so the new screen takes
            // its place.
            var previousScreen = ScreenStack.TryPopScreenStack();
            var screenDestroyer = new ScreenDestroyer(previousScreen);

            TransitionBetweenScreens(request, previousScreen, screenDestroyer, ScreenLoadingStrategyFactory.CreateAsyncLoader());
        }

        public void ShowScreenAsync(LoadableScreen request, ScreenStackType stackType)
        {
            // Any stack type other than Push is treated as a replace.
            if (stackType == ScreenStackType.Push)
                OverlayAndHideScreenAsync(request);
            else
                ReplaceScreenAsync(request);
        }

        private void TransitionBetweenScreens(LoadableScreen request, ScreenRequest previousScreen, ScreenDestroyer screenDestroyer, ScreenLoadingStrategy loadStrategy)
        {
            // The push happens before the transition is enqueued, so GetTopScreen already reports
            // the new screen while its transition is pending.
            var nextScreen = CreateAndPushScreen(request);

            TransitionBetweenScreens(nextScreen, previousScreen, screenDestroyer, loadStrategy);
        }

        private void TransitionBetweenScreens(ScreenRequest nextScreen, ScreenRequest previousScreen, ScreenDestroyer screenDestroyer, ScreenLoadingStrategy loadStrategy)
        {
            // With an empty stack, the transition is named as coming from Background.
            string previousScreenName = previousScreen != null ? previousScreen.Name : "Background";
            var transition = TransitionFactory.CreateTransition(previousScreenName, nextScreen.Name);
            transition.NextScreen = nextScreen;
            transition.ScreenDestroyer = screenDestroyer;
            transition.LoadStrategy = loadStrategy;
            transition.ScreenStack = ScreenStack;

            TransitionQueue.Enqueue(transition);
        }

        private ScreenRequest CreateAndPushScreen(LoadableScreen request)
        {
            var screen = CreateScreen(request);
            ScreenStack.Push(screen);
            return screen;
        }

        private ScreenRequest CreateScreen(LoadableScreen request)
        {
            // A null name falls back to UnknownScreenName, which then also serves as the entry's
            // name for FindScreen and PopTo.
            var screenName = request.GetName() ?? "UnknownScreenName";
            var rootGameObject = CreateRootGameObject(screenName);
            var screen = new ScreenRequest { Request = request, RootGameObject = rootGameObject, Name = screenName };
            return screen;
        }

        private GameObject CreateRootGameObject(string screenName)
        {
            var screenRoot = new GameObject(ROOT_OBJECT_NAME) { name = screenName };
            screenRoot.AddComponent<ScreenRoot>();
            screenRoot.AddComponent<CanvasGroup>();
            // Every root is parented under the context view and carries ScreenRoot and CanvasGroup
            // components.
            screenRoot.transform.parent = ContextView.transform;
            return screenRoot;
        }

        public string GetCurrentScreenName()
        {
            var topScreen = GetTopScreen();
            // Returns an empty string rather than null when the stack is empty.
            return topScreen != null ? topScreen.Name : string.Empty;
        }

        public ScreenRequest GetTopScreen()
        {
            return ScreenStack.TryPeekScreenStack();
        }

        public void PopScreen()
        {
            PopScreens(1);
        }

        public void PopScreenByName(string screenName)
        {
            // If the named screen is on top, it is popped with a normal transition. Otherwise it
            // is removed from the middle of the stack and destroyed directly with no transition,
            // and a name not on the stack is ignored.
            var poppedScreen = ScreenStack.TryPeekScreenStack();
            if (poppedScreen.Name == screenName)
                PopScreens(1);
            else
                RemoveAndDestroyScreen(screenName);
        }

        private void RemoveAndDestroyScreen(string screenName)
        {
            var screen = ScreenStack.FindScreen(screenName);
            if (screen != null)
            {
                ScreenStack.Remove(screen);
                screen.Destroy();
            }
        }

        public void PopToScreen(string screenName)
        {
			// Captured before popping, so the transition starts from the screen currently on top.
			var previousScreen = ScreenStack.TryPeekScreenStack();

            var screenToPopTo = ScreenStack.FindScreen(screenName);
            // Unlike PopScreenByName, a missing target here is an error.
            if (screenToPopTo == null)
                throw new ScreenNotFoundOnStackException(screenName);

            // An entry without a root object, such as the Background stub, gets one before the
            // transition back to it.
            if (screenToPopTo.RootGameObject == null)
                screenToPopTo.RootGameObject = CreateRootGameObject(screenToPopTo.Name);

            var poppedScreens = ScreenStack.PopTo(screenName);
            var screenDestroyer = new ScreenDestroyer(poppedScreens);

            var loadStrategy = GetLoadingStrategy(screenToPopTo);

            TransitionBetweenScreens(screenToPopTo, previousScreen, screenDestroyer, loadStrategy);
        }

        public void PopAllAndShow(LoadableScreen request)
        {
            var previousScreen = ScreenStack.TryPeekScreenStack();

            // Keeps the Background stub and pops everything above it before the new screen is
            // pushed.
            var poppedScreens = ScreenStack.PopTo("Background");
            var screenDestroyer = new ScreenDestroyer(poppedScreens);

            TransitionBetweenScreens(request, previousScreen, screenDestroyer, ScreenLoadingStrategyFactory.CreateAsyncLoader());
        }

        public void PopScreensAndShowPrevious(int popCount)
        {
            PopScreens(popCount);
        }

        public void PopScreensAndShowPrevious()
        {
            PopScreens(1);
        }

        /// <summary>
        /// Replaces the top screen's objects but keeps its stack entry, so popping the new screen
        /// reloads it.
        /// </summary>
        public void ReplaceScreenAndMaintainAsync(LoadableScreen request)
        {
            OverlayAndHideScreenAsync(request);
        }

        public void PopScreens(int popCount)
        {
            var previousScreen = ScreenStack.TryPeekScreenStack();

            // Example: with stack [Background, A, B], popCount 1 pops B and makes A the target,
            // queueing a B-to-A transition with B in the destroyer. With popCount 2 the target is
            // Background, which gets a new root object named Background.
            var poppedScreens = ScreenStack.PopCount(popCount);
            var screenToPopTo = ScreenStack.TryPeekScreenStack();

            // Thrown when nothing is left on the stack after popping.
            if (screenToPopTo == null)
                throw new System.Exception("Cannot Pop screen count");

            if (screenToPopTo.RootGameObject == null)
                screenToPopTo.RootGameObject = CreateRootGameObject(screenToPopTo.Name);

            var screenDestroyer = new ScreenDestroyer(poppedScreens);

            var loadStrategy = GetLoadingStrategy(screenToPopTo);

            TransitionBetweenScreens(screenToPopTo, previousScreen, screenDestroyer, loadStrategy);
        }

        private ScreenLoadingStrategy GetLoadingStrategy(ScreenRequest screen)
        {
            ScreenLoadingStrategy loadStrategy;
            // A screen that still needs loading gets the async loader; otherwise the transition
            // uses the no-loading strategy.
            if (screen.NeedsToLoad)
                loadStrategy = ScreenLoadingStrategyFactory.CreateAsyncLoader();
            else
                loadStrategy = ScreenLoadingStrategyFactory.CreateNoLoader();

            return loadStrategy;
        }

        public void DisableInteractionOnTopScreen()
        {
            var topScreen = ScreenStack.TryPeekScreenStack();
            // Does nothing when the stack is empty.
            if (topScreen != null)
            {
                topScreen.SetIsInteractive(false);
            }
        }
    }
}
