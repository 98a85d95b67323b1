/*
 * Drives the preview screen's lifecycle. On registration it creates the view, builds the
 * presentation from the context's pack IDs, sets the header and starts the controller's load. When
 * loading finishes it marks the view ready, plays the slide-in two frames later and waits for a
 * single dismissal, which plays the slide-out and then pops the screen.
 */
using System.Collections;
using System.Collections.Generic;
using BravoNor.Common;
using BravoNor.Engine.Utilities;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.Store
{
    public class PackPreviewScreenMediator : Mediator
    {
        [Inject] public PackPreviewScreen View { private get; set; }
        [Inject] public PackPreviewScreenController PackPreviewScreenController { private get; set; }
        [Inject] public PackPreviewPresentationGenerator PackPreviewPresentationGenerator { private get; set; }
        [Inject] public ScreenLoader ScreenLoader { private get; set; }
        
        [Inject] public IRoutineRunner RoutineRunner { private get; set; }
        
        private PackPreviewScreenView PackPreviewScreenView;

        private const string PACK_COULD_INCLUDE_LOCKEY = "PACK_COULD_INCLUDE";
        private const string PACK_WILL_INCLUDE_LOCKEY = "PACK_WILL_INCLUDE";
        public override void OnRegister()
        {
            PackPreviewScreenView = View.InstantiatePackPreviewScreen();
            
            var packIds = View.GetContext().PackIds;
            var presentation = PackPreviewPresentationGenerator.GeneratePresentation(packIds);

            // Must follow InstantiatePackPreviewScreen, because the header label lives on the
            // spawned view.
            SetHeaderBasedOnPresentation(presentation);

            PackPreviewScreenController.Setup(PackPreviewScreenView,presentation);
            PackPreviewScreenController.LoadResources(HandleLoadComplete);
        }

        private void HandleLoadComplete()
        {
            View.SignalViewIsReady();
            
            // The slide-in is delayed by a coroutine on the injected runner.
            RoutineRunner.StartCoroutine(StupidDelayThenShow());
            
            // AddOnce removes the handler after the first dismissal.
            View.OnDismissedSignal.AddOnce(HandleDismissed);
        }

        private IEnumerator StupidDelayThenShow()
        {
            // The two yields wait two frames before the slide-in starts.
            yield return null;
            yield return null;
            
            View.EntranceAnimation.PlaySlideIn();
        }

        private void HandleDismissed()
        {
            // The pop waits for the slide-out to finish. The listener is attached before playback
            // starts, so the finished signal cannot be missed.
            View.EntranceAnimation.SlideOutAnimFinishedSignal.AddListener(HandleSlideOutDone);
            View.EntranceAnimation.PlaySlideOut();
        }

        private void HandleSlideOutDone()
        {
            ScreenLoader.PopScreen();
        }

        private void SetHeaderBasedOnPresentation(PackPreviewPresentation presentation)
        {
            // An empty presentation counts as all guaranteed: with no groups the loop never runs,
            // and the header becomes PACK_WILL_INCLUDE. Any non-guaranteed group, such as a heroes
            // group next to a guaranteed one, switches it to PACK_COULD_INCLUDE.
            var allGroupsAreGuaranteed = true;
            foreach (var presentationGroup in presentation.Groups)
            {
                if (!presentationGroup.GuaranteedGroup)
                {
                    allGroupsAreGuaranteed = false;
                    break;
                }
            }
            PackPreviewScreenView.HeaderLabel.SetKey(allGroupsAreGuaranteed ? PACK_WILL_INCLUDE_LOCKEY : PACK_COULD_INCLUDE_LOCKEY);
        }
    }
}
