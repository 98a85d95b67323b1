/*
 * Drives the pack-stack animation in two calls. PreparePresentation loads each distinct pack art
 * sprite once, spawns the hidden big pack using the last pack's art, and derives timing parameters
 * from the pack count. StartPresentation spawns the other packs above their resting places and
 * schedules their falls, the counter ticks and the big pack's arrival on one TimedActionSequencer.
 * After that, chained signals carry control: a tap opens the big pack, its break-apart removes the
 * small packs, and its finish either emits shuffled reward particles or calls the completion
 * callback directly.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.UI;
using BravoNor.Engine;
using BravoNor.Game;
using BravoNor.UI;
using BravoNor.Utilities;
using UnityEngine;

namespace BravoNor.PackOpening
{
    public class PackOpeningFatStacksPresentationController
    {
        private PackOpeningFatStacksScene FatStacksScene;
        [Inject]
        public ResourceLoader ResourceLoader { private get; set; }

        [Inject]
        public ChannelLogger ChannelLogger { private get; set; }
        [Inject]
        public GenericSoundSignal GenericSoundSignal { private get; set; }
        [Inject]
        public SoundManagerInterface SoundManagerInterface { private get; set; }

        public const string PACK_ART_TEXTURE_PATH_FORMAT = "Store/PackArt2D/{0}";
        public const string PACK_ART_SPRITE_FALLBACK = "stickerpack_starter";

        /// <summary>
        /// Keyed by pack art asset name, so packs that share art load their sprite only once.
        /// </summary>
        private readonly Dictionary<string, Sprite> StickerPackSprites = new Dictionary<string, Sprite>();

        private readonly List<GameObject> SpawnedPackObjects = new List<GameObject>();

        private PackOpeningFatStacksPresentationConfig PresentationConfig;

        private PackOpeningScreenConfig Presentation;

        private PackView BigPack;

        private TimedActionSequencer ActionSequencer;

        private FatStacksParameterizedPresentationConfig ParameterizedPresentationConfig;

        /// <summary>
        /// Shown on the scene's counter label. It ends equal to the total pack count because each
        /// falling pack adds one and the big pack adds one.
        /// </summary>
        private int CurrentPackCounter;

        private Action OnComplete;
        /// <summary>
        /// Must run before StartPresentation, which reads the sprites, the sequencer and the
        /// interpolated parameters set here. Presentation.Packs needs at least one entry, because
        /// the last entry is read for the big pack.
        /// </summary>
        public void PreparePresentation(PackOpeningFatStacksScene fatStacksScene, PackOpeningFatStacksPresentationConfig presentationConfig, PackOpeningScreenConfig presentation)
        {
            FatStacksScene = fatStacksScene;
            PresentationConfig = presentationConfig;
            Presentation = presentation;

            ActionSequencer = TimedActionSequencer.CreateNew(FatStacksScene.gameObject);
            CurrentPackCounter = 0;

            // Gather sprites for reference
            foreach (var pack in presentation.Packs)
            {
                StickerPackSprites[pack.PackArtAsset] = null;
            }

            // The loop writes dictionary values, so it walks a copied key list instead of the live
            // key collection.
            var keys = new List<string>(StickerPackSprites.Keys); // keys of dict
            foreach (var key in keys)
            {
                // Load from resources
                StickerPackSprites[key] = GetPackSprite(key);
            }

            // spawn big pack
            BigPack = GameObject.Instantiate(fatStacksScene.BigPackPrefab);
            // Passing false keeps the prefab's local transform relative to the attach point
            // instead of preserving its world position.
            BigPack.transform.SetParent(fatStacksScene.BigPackAttachPoint, false);
            // Puts the whole big pack hierarchy on the attach point's layer.
            UIUtilities.SetLayerRecursively(BigPack.gameObject, fatStacksScene.BigPackAttachPoint.gameObject.layer);

            // assume big pack is last pack reward from BE. last pack sticker pack exists in source
            var bigPackStickerPack = Presentation.Packs[Presentation.Packs.Count - 1];
            BigPack.SetPackSprite(StickerPackSprites[bigPackStickerPack.PackArtAsset]);
            // Stays hidden until ShowBigPack runs after the small packs have fallen.
            BigPack.gameObject.SetActive(false);
            ParameterizedPresentationConfig = GenerateInterpolatedPresentationConfig(presentation.Packs.Count);
        }

        /// <summary>
        /// Tries the pack's own art under Store/PackArt2D, then falls back to the starter art. It
        /// logs a warning on the first miss and an error on the second, and returns null if both
        /// are missing.
        /// </summary>
        private Sprite GetPackSprite(string packArtAsset)
        {
            var path = string.Format(PACK_ART_TEXTURE_PATH_FORMAT, packArtAsset);
            var packSprite = ResourceLoader.LoadResource<Sprite>(path);
            if (packSprite == null)
            {
                ChannelLogger.LogWarning("MTX", $"No pack art found at asset path: {path}");
                // load backup
                path = string.Format(PACK_ART_TEXTURE_PATH_FORMAT, PACK_ART_SPRITE_FALLBACK);
                packSprite = ResourceLoader.LoadResource<Sprite>(path);
                if (packSprite == null)
                {
                    ChannelLogger.LogError("MTX", $"No pack art BACKUP found at path: {path}");
                }
            }

            return packSprite;
        }

        /// <summary>
        /// Maps the pack count to a 0..1 blend between the small and big anchors. For example,
        /// SmallPackCount 5, BigPackCount 25 and 15 packs give (15 - 5) / 20 = 0.5.
        /// </summary>
        private FatStacksParameterizedPresentationConfig GenerateInterpolatedPresentationConfig(int packCount)
        {
            var normalizedPackCountAlpha = (float) (packCount - PresentationConfig.SmallPackCount) /
                                           (PresentationConfig.BigPackCount - PresentationConfig.SmallPackCount);
            return FatStacksParameterizedPresentationConfig.Interp(PresentationConfig.ParamsForSmallPackCount,
                PresentationConfig.ParamsForBigPackCount, normalizedPackCountAlpha);
        }

        /// <summary>
        /// Only the packs before the last one are spawned as falling sprites; BigPack stands for
        /// the last one. onComplete is stored for HandleBigPackDone or for the end of the card
        /// emissions.
        /// </summary>
        public void StartPresentation(Action onComplete)
        {
            OnComplete = onComplete;
            for (var i = 0; i < Presentation.Packs.Count - 1; i++)
            {
                var stickerPack = Presentation.Packs[i];
                SpawnedPackObjects.Add(SpawnPackSprite(StickerPackSprites[stickerPack.PackArtAsset],FatStacksScene.gameObject));
            }

            // Audio receives the number of falling packs, which is one less than
            // Presentation.Packs.Count.
            SoundManagerInterface.SetRtpc(FatStacksScene.NumberOfPacksToFallRtpc, SpawnedPackObjects.Count);

            var bottomPackLocalPos = FatStacksScene.LowestPackPosition.localPosition;
            var topPackLocalPos = FatStacksScene.HighestPackPosition.localPosition;
            // This is the vector from the lowest to the highest resting position, and the stack
            // fills VerticalSpacePercentage of it. For example, bottom y 0, top y 10 and
            // VerticalSpacePercentage 0.6 give nonCoveredScale 4, a start of y 0.4 and a span of
            // 6. Three packs then rest at y 0.4, 2.4 and 4.4.
            var localScale = topPackLocalPos - bottomPackLocalPos;
            var nonCoveredScale = (1 - ParameterizedPresentationConfig.VerticalSpacePercentage) * localScale;
            var topLowestPackDistance = nonCoveredScale * 0.1f;

            var adjustedStartPos = bottomPackLocalPos + topLowestPackDistance;

            var adjustedEndPos = localScale - nonCoveredScale;

            FatStacksScene.ShadowRig.transform.localPosition = adjustedStartPos;

            var accumulatedFallStartDelay = 0f;
            for (var i = 0; i < SpawnedPackObjects.Count; i++)
            {
                var pack = SpawnedPackObjects[i];
                // alpha runs from 0 up to but not including 1, so the top pack never reaches the
                // full span.
                var alpha = (float) i / SpawnedPackObjects.Count;
                var finalPosition = adjustedStartPos + alpha * adjustedEndPos;

                // Each pack starts one and a half stack heights above its resting place.
                var wayToFallPosition = finalPosition + 1.5f * localScale;
                pack.transform.localPosition = wayToFallPosition;

                // The delay comes from the stagger curve at this pack's alpha, scaled by
                // FallStartTimeRange; it is not summed over packs. After the loop it holds the
                // last pack's delay, which then times the big pack.
                accumulatedFallStartDelay = FatStacksScene.EvaluateFallStartTimeStaggerCurve(alpha) *
                                                   ParameterizedPresentationConfig.FallStartTimeRange;
                
                // special invocation to emit shadow behavior. this does not have to occur for every pack.
                if (i == 0)
                {
                    // The shadow trigger is scheduled once, at the first pack's fall start.
                    ActionSequencer.AddAction(accumulatedFallStartDelay, () =>
                    {
                        FatStacksScene.ShadowAnimator.SetTrigger(FatStacksScene.ShadowAnimTrigger);
                    });
                }
                
                // give last pack bonus delay
                if (i > 0 && i == SpawnedPackObjects.Count - 1)
                {
                    // Because of the i > 0 check, a lone falling pack gets no bonus delay.
                    accumulatedFallStartDelay += ParameterizedPresentationConfig.LastPackAdditionalDelay;
                }

                // pack and finalPosition are declared inside the loop, so each closure captures
                // its own pack and target.
                ActionSequencer.AddAction(accumulatedFallStartDelay, () => { StartPackFalling(pack, finalPosition); });

                // The counter ticks at 0.382 of FallTime after the fall starts, not at the end of
                // the tween.
                var packReachedBottomDelay =
                    accumulatedFallStartDelay + ParameterizedPresentationConfig.FallTime * 0.382f;
                ActionSequencer.AddAction(packReachedBottomDelay, IncrementPackCounter);
            }

            // The big pack appears BigPackFallDelay after the last pack starts falling, counting
            // that pack's bonus delay.
            ActionSequencer.AddAction(accumulatedFallStartDelay + ParameterizedPresentationConfig.BigPackFallDelay,
                ShowBigPack);
            ActionSequencer.StartSequence();
        }

        /// <summary>
        /// Clones the archetype, gives it the pack art, and parents it without keeping its world
        /// position, so it keeps the archetype's local transform.
        /// </summary>
        private GameObject SpawnPackSprite(Sprite packArt, GameObject parent)
        {
            var gameObject = GameObject.Instantiate(FatStacksScene.PackArchetype.gameObject);
            var spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
            spriteRenderer.sprite = packArt;
            gameObject.transform.SetParent(parent.transform, false);
            return gameObject;
        }

        /// <summary>
        /// Runs two tweens at once. One moves the pack to finalPosition over FallTime, shaped by
        /// FallingCurve. The other rotates it on Y to a random angle within plus or minus
        /// RotationVariance over 1.618 times FallTime, so the spin outlasts the fall. The fall
        /// sound plays for each pack.
        /// </summary>
        private void StartPackFalling(GameObject pack, Vector3 finalPosition)
        {
            var tweenVertical = TweenFactory.GetInstance().MoveLocal(pack, finalPosition, ParameterizedPresentationConfig.FallTime);
            tweenVertical.tweenType = LeanTweenType.animationCurve;
            tweenVertical.animationCurve = FatStacksScene.FallingCurve;

            var tweenRotate = TweenFactory.GetInstance().RotateY(pack,
                UnityEngine.Random.Range(-ParameterizedPresentationConfig.RotationVariance, ParameterizedPresentationConfig.RotationVariance),
                ParameterizedPresentationConfig.FallTime * 1.618f);
            tweenRotate.tweenType = LeanTweenType.easeOutCubic;
            
            GenericSoundSignal.Dispatch(GenericSoundData.GetInstance(FatStacksScene.PackFallAudioTrigger));
        }

        private void IncrementPackCounter()
        {
            CurrentPackCounter++;
            FatStacksScene.SetCounterAmount(CurrentPackCounter);
        }

        /// <summary>
        /// Counts the big pack itself on the counter, then waits for a tap on the stack.
        /// </summary>
        private void ShowBigPack()
        {
            BigPack.gameObject.SetActive(true);
            FatStacksScene.BigPackPositioningAnimator.SetTrigger(FatStacksScene.BigPackEnterTrigger);
            GenericSoundSignal.Dispatch(GenericSoundData.GetInstance(FatStacksScene.BigPackFallAudioTrigger));
            IncrementPackCounter();
            ListenForPackTap();
        }

        private void ListenForPackTap()
        {
            // With AddOnce, only the first tap after the big pack appears opens it.
            FatStacksScene.OnStackTappedSignal.AddOnce(StartExplosionAnim);
        }

        /// <summary>
        /// Both handlers are attached before PlayOpen so that events raised during the open
        /// animation reach them. The break-apart handler removes the small stack, and the finish
        /// handler continues the flow.
        /// </summary>
        private void StartExplosionAnim()
        {
            FatStacksScene.BigPackPositioningAnimator.SetTrigger(FatStacksScene.BigPackReturnToCenterTrigger);
            BigPack.BreakApartSignal.AddOnce(HideCardStack);
            BigPack.AnimFinishedSignal.AddOnce(HandleBigPackDone);
            BigPack.PlayOpen();
        }

        /// <summary>
        /// With SkipCardEmission set, OnComplete runs at once; otherwise it is scheduled at the end
        /// of the emissions.
        /// </summary>
        private void HandleBigPackDone()
        {
            BigPack.gameObject.SetActive(false);

            if (!PresentationConfig.SkipCardEmission)
            {
                StartCardEmissions();
            }
            else
            {
                OnComplete();
            }
        }

        /// <summary>
        /// Destroys every spawned falling pack and empties the list so it holds no destroyed
        /// objects.
        /// </summary>
        private void HideCardStack()
        {
            foreach (var pack in SpawnedPackObjects)
            {
                GameObject.Destroy(pack);
            }
            FatStacksScene.ShadowRig.SetActive(false);
            SpawnedPackObjects.Clear();
        }

        /// <summary>
        /// Builds one particle-system index per reward across all packs, shuffles the indices, and
        /// emits one particle per entry at even steps across CardEmissionTime. For example, 2
        /// seconds and 20 rewards fire at 0, 0.1, … 1.9 seconds, with OnComplete at 2 seconds. With
        /// no rewards, only OnComplete is scheduled.
        /// </summary>
        private void StartCardEmissions()
        {
            var orderedList = new List<int>();
            foreach (var packAndRewards in Presentation.Packs)
            {
                foreach (var rewardDisplay in packAndRewards.Rewards)
                {
                    // +1 here because cheat on the particle system to skip the null content color key
                    orderedList.Add((int) rewardDisplay.Rarity + 1);
                }
            }

            ShuffleRewardList(orderedList);

            // Clearing drops the fall-phase actions before the sequencer is reused.
            ActionSequencer.Clear();
            var accumulatedDelay = 0f;
            var endDelay = ParameterizedPresentationConfig.CardEmissionTime;
            var deltaTime = endDelay / orderedList.Count;
            foreach (var particleIndexToEmit in orderedList)
            {
                // The shifted rarity value is used directly as an index into the scene's
                // ParticleSystems list.
                var particleSystem = FatStacksScene.ParticleSystems[particleIndexToEmit];
                ActionSequencer.AddAction(accumulatedDelay, () => { particleSystem.Emit(1); });
                accumulatedDelay += deltaTime;
            }

            ActionSequencer.AddAction(endDelay, OnComplete);
            ActionSequencer.StartSequence();
        }

        private static void ShuffleRewardList(IList<int> list)
        {
            // Knuth Shuffle
            for (var i = list.Count - 1; i >= 1; i--)
            {
                // Random.Range with int arguments excludes the upper bound, so i + 1 lets an
                // element stay in place, as the method needs in order to be unbiased.
                var swapIndex = UnityEngine.Random.Range(0, i + 1);
                var temp = list[i];
                list[i] = list[swapIndex];
                list[swapIndex] = temp;
            }
        }
    }
}
