using System.Collections.Generic;
using strange.extensions.signal.impl;
using TMPro;
using UnityEngine;

namespace BravoNor.PackOpening
{
    public class PackOpeningFatStacksScene : MonoBehaviour
    {
        [Header("Packs")]
        public SpriteRenderer PackArchetype;

        public Transform LowestPackPosition;
        public Transform HighestPackPosition;
        public GameObject ShadowRig;
        public Animator ShadowAnimator;
        public string ShadowAnimTrigger;
        public string PackFallAudioTrigger;
        public string NumberOfPacksToFallRtpc;
        public AnimationCurve FallingCurve;
        public AnimationCurve FallStartTimeStaggerCurve;
        [Header("Big Pack")]
        public GameObject BigPackStandin;

        public PackView BigPackPrefab;
        public Transform BigPackAttachPoint;

        public Animator BigPackPositioningAnimator;
        public string BigPackEnterTrigger;
        public string BigPackReturnToCenterTrigger;
        public string BigPackFallAudioTrigger;
        [Header("Explosion")]
        public Animator ExplosionAnimator;
        public string ExplosionTrigger;
        public float ExplosionCoverupDelay;
        public float ExplosionAnimationLength;
        [Header("UI")]
        public Canvas InteractionCanvas;

        public TextMeshProUGUI CountLabel;
        [Header("Particles")]
        public List<ParticleSystem> ParticleSystems = new List<ParticleSystem>();

        /// <summary>
        /// The controller subscribes with AddOnce, so each listen handles a single tap.
        /// </summary>
        public Signal OnStackTappedSignal = new Signal();

        public void Awake()
        {
            BigPackStandin.gameObject.SetActive(false);
        }

        public void OnStackTapped()
        {
            OnStackTappedSignal.Dispatch();
        }

        public void PlayExplosionAnimation()
        {
            if (ExplosionAnimator != null)
            {
                ExplosionAnimator.SetTrigger(ExplosionTrigger);
            }
        }

        /// <summary>
        /// Both curve evaluators return 0 when no curve is assigned.
        /// </summary>
        public float EvaluateFallingCurve(float alpha)
        {
            return FallingCurve != null ? EvaluateCurveNormalized(FallingCurve, alpha) : 0f;
        }

        public float EvaluateFallStartTimeStaggerCurve(float alpha)
        {
            return FallStartTimeStaggerCurve != null ? EvaluateCurveNormalized(FallStartTimeStaggerCurve, alpha) : 0f;
        }

        /// <summary>
        /// Scales alpha by the last key's time so that 0..1 spans the whole curve. For a curve
        /// ending at 2 seconds, alpha 0.5 samples time 1.
        /// </summary>
        private float EvaluateCurveNormalized(AnimationCurve curve, float alpha)
        {
            var lastKeyTime = curve.keys[curve.length - 1].time;
            var alphaOverDurationTimeAlpha = alpha * lastKeyTime;
            return curve.Evaluate(alphaOverDurationTimeAlpha);
        }

        /// <summary>
        /// Shows the amount with an x prefix, so 7 becomes "x7"; does nothing when no label is
        /// assigned.
        /// </summary>
        public void SetCounterAmount(int amount)
        {
            if (CountLabel != null)
            {
                CountLabel.text = "x" + amount;
            }
        }
    }
}
