/*
 * Call CreateOrReplace, then SetParameters, then StartTween. StartTween works out a target
 * vertical normalized position from the child's offset and tweens to it. Cancel stops the tween,
 * and the Tween field is null whenever no tween is running.
 */
using System;
using BravoNor.Utilities;
using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.UI
{
	/// <summary>
	/// Scrolls a scroll view until a child, with buffers above and below it, is in view. One
	/// tweener per scroll view: a new one replaces the one running.
	/// </summary>
	public class ScrollRectFocusTweener : MonoBehaviour
	{
		private ScrollRect ScrollRect;
		private RectTransform Child;
		private float TopBuffer;
		private float BottomBuffer;
		private float Time;
		private LeanTweenType TweenType;
		private LTDescr Tween;

		public static ScrollRectFocusTweener CreateOrReplace(ScrollRect scrollRect)
		{
			ScrollRectFocusTweener tweener = scrollRect.GetComponent<ScrollRectFocusTweener>();
			if (tweener != null)
			{
				// Cancelling first keeps the old tween from writing the scroll position alongside
				// the new one.
				tweener.Cancel();
			}
			else
			{
				tweener = scrollRect.gameObject.AddComponent<ScrollRectFocusTweener>();
			}
			tweener.ScrollRect = scrollRect;
			return tweener;
		}

		public void SetParameters(RectTransform child, float topBuffer, float bottomBuffer, float time, LeanTweenType tweenType)
		{
			Child = child;
			TopBuffer = topBuffer;
			BottomBuffer = bottomBuffer;
			Time = time;
			TweenType = tweenType;
		}

		public void StartTween(Action onDone)
		{
			float range = ScrollRectUtils.GetScrollRangeVertical(ScrollRect);
			float from = ScrollRect.verticalNormalizedPosition;
			float to = from;
			ScrollRectUtils.ScrollDir direction = ScrollRectUtils.NeedsToScrollToFocusOnChildElement(ScrollRect, Child, TopBuffer, BottomBuffer);
			// With nothing to scroll, or with the child already in view, to equals from. The tween
			// still runs, so onDone is still called.
			if (range > 0f && direction != ScrollRectUtils.ScrollDir.None)
			{
				float viewportHeight = ((RectTransform)ScrollRect.transform).rect.height;
				float childTop = ScrollRectUtils.GetChildTop(ScrollRect, Child);
				// A normalized position of 1 is the top. With range 400, child top 300, top buffer
				// 20 and scrolling up, 280 is scrolled, so to is 1 - 0.7 = 0.3.
				float scrolled = direction == ScrollRectUtils.ScrollDir.Up
					? childTop - TopBuffer
					: childTop + Child.rect.height + BottomBuffer - viewportHeight;
				to = 1f - Mathf.Clamp01(scrolled / range);
			}
			Tween = TweenFactory.GetInstance().Value(gameObject, value => ScrollRect.verticalNormalizedPosition = value, from, to, Time);
			Tween.tweenType = TweenType;
			Tween.setOnComplete(() =>
			{
				// Cleared so that a later Cancel finds nothing to stop.
				Tween = null;
				onDone();
			});
		}

		public void Cancel()
		{
			if (Tween != null)
			{
				Tween.cancel();
				Tween = null;
			}
		}
	}
}
