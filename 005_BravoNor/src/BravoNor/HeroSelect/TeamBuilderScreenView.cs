/*
 * Unity view for the team builder screen. It holds three CardBookViews (team, inventory and
 * powers), tab visuals, and the gesture components that its RequireComponent attributes guarantee.
 * Button handlers do no work themselves; they only dispatch the public signals, which other code
 * listens to. Sorting, page layout and hiding are done on request through the positioning helpers.
 */
using BravoNor.CardInspection;
using BravoNor.Core.Utilities;
using BravoNor.Game;
using BravoNor.UI;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using TMPro;
using TouchScript.Gestures;
using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.HeroSelect
{
	[RequireComponent(typeof(TapGesture))]
	[RequireComponent(typeof(PanGesture))]
	[RequireComponent(typeof(ReleaseGesture))]
	[RequireComponent(typeof(LongPressGesture))]
	[RequireComponent(typeof(PressGesture))]
	public class TeamBuilderScreenView : View
	{
		[HideInInspector]
		public PressGesture PressGesture;
		[HideInInspector]
		public LongPressGesture LongPressGesture;
		[HideInInspector]
		public PanGesture PanGesture;
		[HideInInspector]
		public TapGesture TapGesture;
		[HideInInspector]
		public ReleaseGesture ReleaseGesture;

		public Transform HidePoint;

		public RectTransform TeamBookViewBounds;
		public CardBookView TeamBookView;

		public RectTransform InvetoryBookViewBounds;
		public CardBookView InventoryBookView;

		public RectTransform PowersBookViewBounds;
		public CardBookView PowersBookView;

		public GameObject TrashButton;

		public float DimValue;

		public RectTransform CardCounter;

		public GameObject TeamBackground;
		public GameObject PowerBackground;

		public GameObject TeamActiveTab;
		public GameObject PowerActiveTab;

		public float SelectedCardScale;
		public Image HeroIcon;

		public CardInspectionColorView LeftCardColorSpriteView;
		public CardInspectionColorView RightCardColorSpriteView;
		public CardColorButtonView ColorButtonLeft;
		public CardColorButtonView ColorButtonRight;

		public Text DeckName;
		public TextMeshProUGUI DeckCounter;

		public Signal OnPowersActivated = new Signal();
		public Signal OnTeamActivated = new Signal();
		public Signal OnAutoFillButtonTappedSignal = new Signal();
		public Signal OnDoneButtonTappedSignal = new Signal();
		public Signal OnTrashButtonTappedSignal = new Signal();
		public Signal OnCurveButtonTappedSignal = new Signal();
		public Signal OnNameButtonTappedSignal = new Signal();
		public Signal<bool> OnShowAllButtonTappedSignal = new Signal<bool>();
		public Signal<TeamCardSlot> OnCardViewSlotAttachedSignal = new Signal<TeamCardSlot>();

		public DeckData Deck;

		/// <summary>
		/// The RequireComponent attributes make sure each gesture exists on this GameObject, so
		/// these lookups find a component.
		/// </summary>
		protected override void Awake()
		{
			PressGesture = GetComponent<PressGesture>();
			LongPressGesture = GetComponent<LongPressGesture>();
			PanGesture = GetComponent<PanGesture>();
			TapGesture = GetComponent<TapGesture>();
			ReleaseGesture = GetComponent<ReleaseGesture>();
		}

		public void OnDoneButtonTapped()
		{
			OnDoneButtonTappedSignal.Dispatch();
		}

		public void OnTrashButtonTapped()
		{
			OnTrashButtonTappedSignal.Dispatch();
		}

		public void OnNameButtonTapped()
		{
			OnNameButtonTappedSignal.Dispatch();
		}

		public void OnCurveButtonTapped()
		{
			OnCurveButtonTappedSignal.Dispatch();
		}

		public void OnToggleAll(bool allActive)
		{
			// GetComponentInChildren searches this object first, then its children, and returns
			// the first Toggle. That toggle is set to match before the signal goes out.
			GetComponentInChildren<Toggle>().isOn = allActive;
			OnShowAllButtonTappedSignal.Dispatch(allActive);
		}

		public void SetPowersActive()
		{
			// The team and powers tabs are exclusive: each setter turns one pair of objects on and
			// the other pair off, and dispatches its signal only after the visuals change.
			TeamBackground.SetActive(false);
			TeamActiveTab.SetActive(false);
			PowerBackground.SetActive(true);
			PowerActiveTab.SetActive(true);
			OnPowersActivated.Dispatch();
		}

		public void SetTeamActive()
		{
			TeamBackground.SetActive(true);
			TeamActiveTab.SetActive(true);
			PowerBackground.SetActive(false);
			PowerActiveTab.SetActive(false);
			OnTeamActivated.Dispatch();
		}

		public void OnAutoFillButtonPressed()
		{
			OnAutoFillButtonTappedSignal.Dispatch();
		}

		public void ClearInventory()
		{
			InventoryBookView.Clear();
		}

		public Vector3 ScreenToWorldPoint(Vector2 screenPosition)
		{
			// Casting the Vector2 to a Vector3 sets z to 0, which ScreenToWorldPoint uses as the
			// distance from the camera. The method needs a camera tagged MainCamera.
			return Camera.main.ScreenToWorldPoint((Vector3)screenPosition);
		}

		public void PositionCardViews(System.Comparison<CardView> sorter)
		{
			// Team and powers share one comparison; each is sorted and then reset. The inventory
			// is ordered separately through PositionInventory.
			TeamBookView.SortCards(sorter);
			PowersBookView.SortCards(sorter);
			TeamBookView.Reset();
			PowersBookView.Reset();
		}

		public void AddInventoryCardView(CardView cardView)
		{
			InventoryBookView.AddCard(cardView);
		}

		public void PositionInventory(System.Comparison<CardView> sorter)
		{
			InventoryBookView.SortCards(sorter);
			InventoryBookView.Reset();
		}

		public void SetupPageBounds(CardBookView bookView, RectTransform bounds)
		{
			// Passing false keeps the book's local transform values instead of its world position
			// under the new parent.
			bookView.gameObject.transform.SetParent(bounds, false);
			RectTransform rt = bookView.GetComponent<RectTransform>();
			rt.sizeDelta = new Vector2(bounds.rect.width, bounds.rect.height);
			rt.anchoredPosition = new Vector2(0, 1);
			// Pivot (0,1) is the top-left corner, so the book is sized to fill the bounds and
			// hangs from their anchor.
			rt.pivot = new Vector2(0, 1);
		}

		public void HideObject(GameObject obj)
		{
			// Moves the object under HidePoint, keeping its local values, rather than deactivating
			// it.
			obj.transform.SetParent(HidePoint, false);
		}
	}
}
