/*
 * Calls must come in order: set the overlay canvas first, because SetSourceGameObject converts the
 * source position with it; then the target, source, flight style and fade; then StartFlight. All
 * positions are kept in the canvas's local space, and the controller destroys its own game object
 * once the fade ends.
 */
using System;
using UnityEngine;
using BravoNor.Utilities;

namespace BravoNor.UI
{
	/// <summary>
	/// Flies a UI object over an overlay canvas from where a source stands to a target (a rect it
	/// follows while flying, or a point of the canvas), then fades it out, hands it back and goes.
	/// </summary>
	public class FlyingUiObjectController : MonoBehaviour
	{
		private Canvas OverlayCanvas;
		private GameObject FlyingObject;
		private Vector3 StartPosition;
		private RectTransform TargetRectTransform;
		private Vector2 SpecificTarget;
		private float FlightTime;
		private LeanTweenType TweenType = LeanTweenType.linear;
		private float FadeOutTime;

		public void SetOverlayCanvas(Canvas canvas)
		{
			OverlayCanvas = canvas;
		}

		public void TrackTargetRectTransform(RectTransform target)
		{
			TargetRectTransform = target;
		}

		public void TrackSpecificTarget(Vector2 canvasPosition)
		{
			// Clearing the rect makes Fly use this fixed canvas point instead.
			TargetRectTransform = null;
			SpecificTarget = canvasPosition;
		}

		public FlyingUiObjectController SetSourceGameObject(GameObject flyingObject, RectTransform source)
		{
			FlyingObject = flyingObject;
			StartPosition = CanvasPosition(source.position);
			return this;
		}

		public FlyingUiObjectController SetFlightStyle(float flightTime, LeanTweenType tweenType)
		{
			FlightTime = flightTime;
			TweenType = tweenType;
			return this;
		}

		public FlyingUiObjectController SetFadeOut(float fadeOutTime)
		{
			FadeOutTime = fadeOutTime;
			return this;
		}

		public void StartFlight(Action onFlightComplete)
		{
			FlyingObject.transform.SetParent(OverlayCanvas.transform, false);
			FlyingObject.SetActive(true);
			CanvasGroup fader = FlyingObject.GetOrAddComponent<CanvasGroup>();
			fader.alpha = 1f;
			// Places the object at the start position before the tween's first update.
			Fly(0f);
			LTDescr flight = LeanTween.value(gameObject, Fly, 0f, 1f, FlightTime);
			flight.tweenType = TweenType;
			// After the flight, a second tween fades alpha from 1 to 0. Then alpha is reset to 1
			// so the handed-back object is visible again, the callback runs, and this controller's
			// own game object is destroyed, not the flying object.
			flight.onComplete = () => LeanTween.value(gameObject, alpha => fader.alpha = alpha, 1f, 0f, FadeOutTime).setOnComplete(() =>
			{
				fader.alpha = 1f;
				onFlightComplete();
				Destroy(gameObject);
			});
		}

		private void Fly(float ratio)
		{
			// The target is read every frame so that a moving rect is followed, and LerpUnclamped
			// lets overshooting tween types pass beyond it.
			Vector3 target = TargetRectTransform != null ? CanvasPosition(TargetRectTransform.position) : (Vector3)SpecificTarget;
			FlyingObject.transform.localPosition = Vector3.LerpUnclamped(StartPosition, target, ratio);
		}

		private Vector3 CanvasPosition(Vector3 worldPosition)
		{
			return OverlayCanvas.transform.InverseTransformPoint(worldPosition);
		}
	}
}
