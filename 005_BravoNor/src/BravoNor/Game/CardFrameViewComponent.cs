using BravoNor.Common;
using BravoNor.Engine;
using strange.extensions.mediation.impl;
using TMPro;
using UnityEngine;

namespace BravoNor.Game
{
	/// <summary>
	/// A card's frame: its cost, attack and health texts and the animator its triggers go to.
	/// </summary>
	public class CardFrameViewComponent : View, CardFrameView
	{
		public TextMeshProUGUI CostText;
		public TextMeshProUGUI AttackText;
		public TextMeshProUGUI HealthText;
		public Animator Animator;

		public void SetDataFromState(EntityState state)
		{
			CostText.text = state.SunCost.ToString();
			AttackText.text = state.Attack.ToString();
			HealthText.text = state.Health.ToString();
		}

		public void SetTrigger(AnimationParameter trigger)
		{
			Animator.SetTrigger(trigger.Id);
		}
	}
}
