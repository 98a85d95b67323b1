/*
 * Runs the pack opening screen from registration to exit. On register it prepares the stack
 * presentation, creates the summary screen parked 800 units below, starts loading the summary's
 * resources and sends setup signals for each hero reward. Once the screen is fully shown, the
 * stack plays. When the stack finishes, the summary slides up and reveals its rewards. The
 * continue tap then records tutorial funnel progress and shows hero narratives, and their
 * completion dispatches PackOpeningFinishedSignal with the screen config.
 */
using System;
using System.Collections.Generic;
using BravoNor.Common;
using BravoNor.CopernicusEvents;
using BravoNor.HeroReward;
using BravoNor.Inventory;
using BravoNor.Decks;
using BravoNor.Progression;
using BravoNor.UI;
using BravoNor.Utilities;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace BravoNor.PackOpening
{
    public class PackOpeningFatStacksScreenMediator : Mediator
    {
        [Inject]
        public PackOpeningFatStacksScreenView View { private get; set; }
        [Inject]
        public PackOpeningFatStacksPresentationController FatStacksPresentationController { private get; set; }
        [Inject]
        public PackOpeningSummaryScreenController PackOpeningSummaryScreenController { private get; set; }

        [Inject] public PackOpeningFinishedSignal PackOpeningFinishedSignal { private get; set; }

        [Inject]
        public ProgressionUtility ProgressionUtility { private get; set; }

        [Inject]
        public FunnelProgressTracker FunnelProgressTracker { private get; set; }
        
        [Inject] public HeroPurchasedNarrativeScreenManager HeroPurchasedNarrativeScreenManager { private get; set; }
        
        [Inject] public AddUnownedInitialCardsForHeroSignal AddUnownedInitialCardsForHeroSignal { private get; set; }
        
        [Inject] public EnsureDeckExistsForHeroSignal EnsureDeckExistsForHeroSignal { private get; set; }

        private PackOpeningScreenConfig PackOpeningScreenConfig;
        private PackOpeningSummaryScreenView PackOpeningScreen;

        public override void OnRegister()
        {
            // The config comes from the view context and is shared by the stack controller, the
            // summary controller and the hero scan below.
            PackOpeningScreenConfig = View.GetContext().Presentation;
            FatStacksPresentationController.PreparePresentation(View.FatStacksScene, View.PresentationConfig, PackOpeningScreenConfig);

            PackOpeningScreen = View.InstantiatePackOpeningSummaryScreen();
            PackOpeningSummaryScreenController.Setup(PackOpeningScreen, PackOpeningScreen.PresentationConfig, PackOpeningScreenConfig);
            // Parks the summary screen below its final place; OnFatStacksDone later tweens y from
            // -800 back to 0.
            View.PackOpeningSummaryScreenAttachPoint.anchoredPosition = new Vector2(0, -800);
            // The view is signalled ready only after the summary resources have loaded.
            PackOpeningSummaryScreenController.LoadResources(View.SignalViewIsReady);

            // Hero setup runs at registration, before any animation. Each hero reward gets its
            // initial cards and an ensured deck, and the card signal is given an empty callback.
            var heroesRevealedThisPack = FindAllCollectedHeroes();
            foreach (var heroRevealed in heroesRevealedThisPack)
            {
                AddUnownedInitialCardsForHeroSignal.Dispatch(heroRevealed, delegate { });
                EnsureDeckExistsForHeroSignal.Dispatch(heroRevealed);
            }

            // AddOnce starts the stack only once, after the screen is fully shown.
            View.GetLoadableScreen().OnScreenFullyShownSignal.AddOnce(StartFatStacksPresentation);
        }

        private void StartFatStacksPresentation()
        {
            FatStacksPresentationController.StartPresentation(OnFatStacksDone);
        }

        private void OnFatStacksDone()
        {
            // Hides the stack's interaction canvas before the summary slides in.
            View.FatStacksScene.InteractionCanvas.gameObject.SetActive(false);
            // Animates y from -800 to 0 over half a second with ease-out, then starts the reveal.
            var tween = TweenFactory.GetInstance().Value(View.PackOpeningSummaryScreenAttachPoint.gameObject, 
                ((value) => { View.PackOpeningSummaryScreenAttachPoint.anchoredPosition = new Vector2(0, value); }), -800, 0, 0.5f);
            tween.tweenType = global::LeanTweenType.easeOutCubic;
            tween.onComplete = StartPackOpeningSummaryPresentation;
        }

        private void StartPackOpeningSummaryPresentation()
        {
            PackOpeningSummaryScreenController.StartRevealPresentation(HandleRevealPresentationDone);
        }

        private void HandleRevealPresentationDone()
        {
            var view = (PackOpeningSummaryPanelView)PackOpeningScreen.CardScreenPanelManager;
            // Waits for one tap on the summary panel's continue button; the cast requires the
            // panel manager to be a PackOpeningSummaryPanelView.
            view.ContinueButton.TapSignal.AddOnce(OnRevealPresentationDone);
        }

        private void OnRevealPresentationDone()
        {
            HandleFunnelProgress();
            HeroPurchasedNarrativeScreenManager.OnCompleteSignal.AddOnce(Finish);
            HeroPurchasedNarrativeScreenManager.ShowNarratives(FindAllCollectedHeroes());
        }

        /// <summary>
        /// Collects the asset ids of every hero-type reward across all packs, in order and keeping
        /// duplicates. It is computed again at the end, which gives the same list if the config is
        /// unchanged.
        /// </summary>
        private List<string> FindAllCollectedHeroes()
        {
            // Hacky current"pipeline", listen for any Heroes pack reveals
            var heroes = new List<string>();
            foreach (var packAndReward in PackOpeningScreenConfig.Packs)
            {
                foreach (var revealedPack in packAndReward.Rewards)
                {
                    var rewardType = revealedPack.Type;
                    if (rewardType == PackReward.RewardType.Hero)
                    {
                        heroes.Add(revealedPack.AssetId);
                    }
                }
            }

            return heroes;
        }

        private void HandleFunnelProgress()
        {
            // Only the three deckbuilder tutorial stages record a funnel event; any other progress
            // state records nothing.
            switch (ProgressionUtility.GetPlantFtueProgress())
            {
                case PlantFtueProgress.InDeckbuilderTutorial1:
                    FunnelProgressTracker.CompleteEvent(CopernicusFunnelEventsVersionTwo.OpenPacks1);
                    break;
                case PlantFtueProgress.InDeckbuilderTutorial2:
                    FunnelProgressTracker.CompleteEvent(CopernicusFunnelEventsVersionTwo.OpenPacks2);
                    break;
                case PlantFtueProgress.InDeckbuilderTutorial3:
                    FunnelProgressTracker.CompleteEvent(CopernicusFunnelEventsVersionTwo.OpenPacks3);
                    break;
            }
        }

        private void Finish()
        {
            PackOpeningFinishedSignal.Dispatch(PackOpeningScreenConfig);
        }
    }
}
