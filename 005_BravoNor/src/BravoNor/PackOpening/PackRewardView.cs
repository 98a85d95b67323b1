/*
 * Drives one pack reward slot. An attached RewardInspectionView is parented under
 * RewardAttachPoint with this view's layer and sorting. PlayReveal fires a rarity-specific trigger
 * on the Animator and stores a callback that runs when the animator enters the reward idle state.
 * Banner setters only record which banner trigger and label to use; DisplayRequestedBannerType
 * plays the recorded one later. Taps reach RewardTappedSignal only while the reveal button is
 * enabled, and SetAnimatorRate scales the view, banner and attached object animators together.
 */
using System;
using BravoNor.CardInspection;
using BravoNor.Common;
using BravoNor.Engine.Components;
using BravoNor.Game;
using BravoNor.UI;
using UnityEngine;
using TMPro;
using Assets.Scripts.UI;
using Object = UnityEngine.Object;
using Signal = strange.extensions.signal.impl.Signal;

namespace BravoNor.PackOpening
{
	[RequireComponent(typeof(Animator))]
	[RequireComponent(typeof(StateMachineBehaviourListener))]
	public class PackRewardView : strange.extensions.mediation.impl.View
	{
		public Signal RewardTappedSignal = new Signal();
		
		public GameObject RewardAttachPoint;
		public Animator RewardBannerAnimator;
		public TextMeshProUGUI NewBannerLabel;
		public TextMeshProUGUI RareBannerLabel;
		public TextMeshProUGUI DupeBannerLabel;

		private RewardInspectionView AttachedRewardViewObject;
		
		private System.Action OnRevealCompletion;
		private string BannerAnimatorString;
		 
		/// <summary>
		/// PrepareForReveal clears both flags and PlayCollectOnAttachedObject clears CanInspect.
		/// </summary>
		[HideInInspector] public bool Revealed;
		[HideInInspector] public bool CanInspect;
		/// <summary>
		/// Gates OnRewardTapped; false until SetRevealButtonEnabled(true) is called.
		/// </summary>
		private bool RevealButtonEnabled;

		private Dimmer RewardDimmer;
		
		protected override void Awake()
		{
			GetComponent<StateMachineBehaviourListener>().SetAnimator(GetComponent<Animator>()); 
			// The stored callback is kept after it runs, so each later entry into the idle state
			// invokes it again until PlayReveal replaces it.
			GetComponent<StateMachineBehaviourListener>().RegisterEnterAction(AnimatorStates.PackRewardIdleState.Id, HandleRevealAnimationComplete);
			base.Awake();
		}

		public void SetAttachedRewardViewObject(RewardInspectionView rewardViewGameObject)
		{
			// Layer and sorting are copied before reparenting so the attached object renders with
			// this view.
			UIUtilities.SetLayerRecursively(rewardViewGameObject.GetGameObject(), gameObject.layer);
			UIUtilities.SetRendererSortingLayerFromCanvasCameraSetter(rewardViewGameObject.GetGameObject(), RewardAttachPoint);
			AttachedRewardViewObject = rewardViewGameObject;
			// Passing false keeps the object's local position, rotation and scale, placing it
			// relative to the attach point.
			AttachedRewardViewObject.GetGameObject().transform.SetParent(RewardAttachPoint.transform, false);
		}

		public void SetControlledDimmer(Dimmer dimmer)
		{
			RewardDimmer = dimmer;
		}
		
		public void DestroyAttachedRewardViewObject()
		{
			if (AttachedRewardViewObject != null)
			{
				// Unparented first because Unity's Destroy takes effect later in the frame, so the
				// object leaves this hierarchy at once.
				AttachedRewardViewObject.GetGameObject().transform.SetParent(null);
				Destroy(AttachedRewardViewObject.GetGameObject());
				AttachedRewardViewObject = null;
			}
		}
		
		public void PrepareForReveal()
		{
			Revealed = false;
			CanInspect = false;
		}
		
		public void SetRarity(RarityValue rarity)
		{
			// The animator's RarityValue parameter is the enum's integer plus one, so an enum
			// value of 0 sets 1.
			GetComponent<Animator>().SetInteger("RarityValue", ((int) rarity) + 1);
		}
		
		public void PlayReveal(RarityValue rarity, System.Action onCompletion)
		{
			OnRevealCompletion = onCompletion;
			GetComponent<Animator>().SetTrigger(GetRevealTriggerForRarityValue(rarity));
			
			// The dimmer is optional; when set it is given target 1 and DimTime 0.5.
			if (RewardDimmer != null)
			{
				RewardDimmer.SetTarget(1f);
				RewardDimmer.DimTime = 0.5f;
			}
		}

		/// <summary>
		/// Any rarity not listed below falls back to the common trigger.
		/// </summary>
		private string GetRevealTriggerForRarityValue(RarityValue rarity)
		{
			switch (rarity)
			{
				case RarityValue.COMMON:
				{
					return "RevealCommonTrigger";
				}
				case RarityValue.RARE:
				{
					return "RevealRareTrigger";
				}
				case RarityValue.SUPER_RARE:
				{
					return "RevealSuperRareTrigger";
				}
				case RarityValue.LEGENDARY:
				{
					return "RevealLegendaryTrigger";
				}
			}

			return "RevealCommonTrigger";
		}
		
		private void HandleRevealAnimationComplete(object sender, StateMachineBehaviourListener.AnimatorEventArgs e)
		{
			// Null until PlayReveal has stored a callback.
			if (OnRevealCompletion != null)
			{
				OnRevealCompletion.Invoke();
			}
		}
		
		public void OnRewardTapped()
		{
			if (RevealButtonEnabled)
			{
				RewardTappedSignal.Dispatch();
			}
		}
		
		public void SetRevealButtonEnabled(bool isEnabled)
		{
			RevealButtonEnabled = isEnabled;
		}

		public void SetAnimatorRate(float rate)
		{
			GetComponent<Animator>().speed = rate;
			// RewardBannerAnimator must be assigned; the attached object's Animator is optional
			// and only scaled when present.
			RewardBannerAnimator.speed = rate;
			if (AttachedRewardViewObject != null)
			{
				Animator animator = AttachedRewardViewObject.GetGameObject().GetComponent<Animator>();
				if (animator != null)
				{
					animator.speed = rate;
				}
			}
		}

		public void SetBannerTypeNone()
		{
			// The banner setters only record the trigger name and label; nothing plays until
			// DisplayRequestedBannerType.
			BannerAnimatorString = "HideBanner";
		}
		
		public void SetBannerTypeNew(string label)
		{
			BannerAnimatorString = "ShowNewBanner";
			NewBannerLabel.text = label; 
		}

		public void SetBannerTypeDupe(string label)
		{
			BannerAnimatorString = "ShowDupeBanner"; 
			DupeBannerLabel.text = label;
		}

		public void SetBannerTypeRare(string label)
		{
			BannerAnimatorString = "ShowRareBanner";
			RareBannerLabel.text = label;
		}
		
		public void HideBanner()
		{
			RewardBannerAnimator.SetTrigger("HideBanner");
		}
		
		public void DisplayRequestedBannerType()
		{
			// Plays whichever banner was recorded most recently.
			RewardBannerAnimator.SetTrigger(BannerAnimatorString);
		}
		
		public void SetFocusOnAttachedObject(bool focused)
		{
			if (AttachedRewardViewObject != null)
			{
				AttachedRewardViewObject.SetFocusedPanel(focused);
			}
		}

		public void PlayRevealOnAttachedObject()
		{
			// Unlike SetFocusOnAttachedObject, this and PlayCollectOnAttachedObject assume an
			// attached object is set and throw NullReferenceException otherwise.
			AttachedRewardViewObject.PlayFrameRevealAnimation();
		}
		
		public void PlayCollectOnAttachedObject()
		{
			CanInspect = false;
			// The collect animation is started with an empty completion callback.
			AttachedRewardViewObject.PlayFrameHideAnimation(() => { });
		}
	}
}
