using System;
using UnityEngine;

namespace BravoNor.CardInspection
{
	/// <summary>
	/// A reward (card or hero) shown for inspection: its frame's reveal and hide animations, and
	/// whether its panel has the focus.
	/// </summary>
	public interface RewardInspectionView
	{
		GameObject GetGameObject();

		void SetFocusedPanel(bool focused);

		void PlayFrameRevealAnimation();

		void PlayFrameHideAnimation(Action onComplete);
	}
}
