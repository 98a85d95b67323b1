/*
 * Plays one flying-card animation on the deck editor screen. The caller captures the source card
 * view, then either a target card view or a fixed canvas point, and then calls StartFlight.
 * StartFlight uses the source transform and view configuration captured earlier, so
 * CaptureSourceCard must come first. Each instance adds its own controller object under the deck
 * editor view. The flying frame is borrowed from the shared pool and returned when the flight
 * ends.
 */
using BravoNor.Engine.Components;
using BravoNor.UI;
using UnityEngine;
using CardData = BravoNor.Core.Utilities.CardData;

namespace BravoNor.DeckEditor
{
	public class DeckEditorFlyingCardStarter
	{
		private readonly DeckEditorView DeckEditorView;
		private readonly CollectionCardFrameViewPool CollectionCardFrameViewPool;
		private CollectionCardFrameViewConfiguration ViewConfiguration;
		private RectTransform SourceRectTransform;
		private RectTransform TargetRectTransform;
		private readonly FlyingUiObjectController FlightController;

		private float CapturedSourceCardWidth;

		public DeckEditorFlyingCardStarter(DeckEditorView deckEditorView, CollectionCardFrameViewPool collectionCardFrameViewPool)
		{
			DeckEditorView = deckEditorView;
			CollectionCardFrameViewPool = collectionCardFrameViewPool;
			FlightController = CreateNewDeckEditorFlyingCardController();
		}

		public void CaptureSourceCard(int sourceCardViewId)
		{
			CardGroupView cardGroupView = DeckEditorView.CardScreenPanelManager.GetCardGroupView(sourceCardViewId);
			SourceRectTransform = cardGroupView.GetCardHolder(sourceCardViewId).GetComponent<RectTransform>();
			CapturedSourceCardWidth = SourceRectTransform.sizeDelta.x;
			// The flying copy is shown enabled and without a count, whatever the source card
			// showed.
			ViewConfiguration = cardGroupView.GetViewConfiguration(sourceCardViewId);
			ViewConfiguration.Disabled = false;
			ViewConfiguration.ShowCount = false;
		}

		public void CaptureTargetCard(int targetCardViewId)
		{
			CardGroupView cardGroupView = DeckEditorView.CardScreenPanelManager.GetCardGroupView(targetCardViewId);
			TargetRectTransform = cardGroupView.GetCardHolder(targetCardViewId).GetComponent<RectTransform>();
			// The controller tracks the target transform rather than a fixed point, following its
			// position.
			FlightController.TrackTargetRectTransform(TargetRectTransform);
		}

		public void CaptureArbitraryLocation(Vector2 canvasLocation)
		{
			// Half the captured source width is subtracted from x. A point at x 540 with a
			// 200-wide card gives x 440, and y is unchanged.
			FlightController.TrackSpecificTarget(new Vector2(canvasLocation.x - CapturedSourceCardWidth / 2f, canvasLocation.y));
		}

		public void StartFlight(float flightTime, float fadeOutTime, LeanTweenType tweenType)
		{
			CollectionCardFrameView flyingView = CollectionCardFrameViewPool.GetCardFrameView();
			ViewConfiguration.Apply(flyingView);

			FlightController.SetSourceGameObject(flyingView.gameObject, SourceRectTransform)
				.SetFlightStyle(flightTime, tweenType)
				.SetFadeOut(fadeOutTime);

			FlightController.StartFlight(() => { CleanUpCardFlight(flyingView); });
		}

		private FlyingUiObjectController CreateNewDeckEditorFlyingCardController()
		{
			GameObject flightControllerObj = new GameObject("FlightController");
			// Passing false keeps local rather than world position when reparenting under the
			// view.
			flightControllerObj.transform.SetParent(DeckEditorView.gameObject.transform, false);
			FlyingUiObjectController flightController = flightControllerObj.AddComponent<FlyingUiObjectController>();
			Canvas canvas = DeckEditorView.GetComponentInParent<Canvas>();
			flightController.SetOverlayCanvas(canvas);
			return flightController;
		}

		private void CleanUpCardFlight(CollectionCardFrameView flyingView)
		{
			// Runs when the flight completes. It returns the borrowed frame and deactivates the
			// pooled frames that were returned.
			CollectionCardFrameViewPool.ReturnCardFrameView(flyingView);
			CollectionCardFrameViewPool.DeactivateReturnedCards();
		}
	}
}
