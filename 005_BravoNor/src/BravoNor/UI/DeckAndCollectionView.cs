/*
 * Builds the deck and collection screen as two card panels separated by a resizable splitter.
 * SetupView must run before the count and visibility setters, since it creates the panels and
 * headers they use. The deck panel holds padding, the empty-deck message, the deck card group and
 * the finish-for-me button. The collection panel holds the owned and unowned headers, each with
 * its group. When a card is focused, the splitter grows the half containing its panel until the
 * card and its buffers fit.
 */
using BravoNor.Common;
using BravoNor.DeckEditor;
using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.UI
{
	public class DeckAndCollectionView : CardScreenPanelManager
	{
		public RectTransform DeckHolder;
		public RectTransform CollectionHolder;
		public int DeckPanelTopPadding;
		public float SplitterAdjustmentTime;
		public string CardsYouOwnLocalizationKey;
		public string CardsToFindLocalizationKey;
		public GameObject FinishForMeButtonHolder;
		public Button FinishForMeButton;
		public GameObject EmptyDeckMessageHolder;
		public ResizablePanelSplitter CollectionSplitter;

		private CardCollectionPanelView DeckPanel;
		private CardCollectionPanelView CollectionPanel;

		private CardCollectionHeaderView CollectionHeader;
		private CardCollectionHeaderView UnownedCardsHeader;

		public override void SetupView( CollectionCardFrameViewPool cardViewPool )
		{
			DeckPanel = AddCardCollectionPanel( DeckHolder );
			DeckPanel.OnVisibilityUpdated.AddListener( () => OnCardPanelVisibilityUpdated.Dispatch( CardLocation.Deck ) );
			DeckPanel.AddEmptySpace( DeckPanelTopPadding );
			// The empty-deck message and the finish-for-me button are moved into the deck panel's
			// content and registered as children, so SetChildActive can toggle them later.
			EmptyDeckMessageHolder.transform.SetParent( DeckPanel.ContentPanel.transform, false );
			DeckPanel.AddChild( EmptyDeckMessageHolder );

			CardGroupView deckGroup = AddCardGroupToPanel( DeckPanel, cardViewPool, CardLocation.Deck );
			// Each group gets a fixed AutomationFindable id; GetComponent retrieves the component
			// just added.
			deckGroup.gameObject.AddComponent<AutomationFindable>();
			deckGroup.gameObject.GetComponent<AutomationFindable>().AutomationId = "cardsDeckGroup";

			FinishForMeButtonHolder.transform.SetParent( DeckPanel.ContentPanel.transform, false );
			DeckPanel.AddChild( FinishForMeButtonHolder );
			DeckPanel.ReverseRenderOrder();

			CollectionPanel = AddCardCollectionPanel( CollectionHolder );
			// Owned and unowned cards share the collection panel, so one visibility change is
			// reported for both locations.
			CollectionPanel.OnVisibilityUpdated.AddListener( () => OnCardPanelVisibilityUpdated.Dispatch( CardLocation.Owned ) );
			CollectionPanel.OnVisibilityUpdated.AddListener( () => OnCardPanelVisibilityUpdated.Dispatch( CardLocation.Unowned ) );

			CollectionHeader = AddHeaderToPanel( CollectionPanel, CardsYouOwnLocalizationKey, CardLocation.Owned );
			CardGroupView ownedGroup = AddCardGroupToPanel( CollectionPanel, cardViewPool, CardLocation.Owned );
			ownedGroup.gameObject.AddComponent<AutomationFindable>();
			ownedGroup.gameObject.GetComponent<AutomationFindable>().AutomationId = "cardsOwnedGroup";

			UnownedCardsHeader = AddHeaderToPanel( CollectionPanel, CardsToFindLocalizationKey, CardLocation.Unowned );
			CardGroupView unownedGroup = AddCardGroupToPanel( CollectionPanel, cardViewPool, CardLocation.Unowned );
			unownedGroup.gameObject.AddComponent<AutomationFindable>();
			unownedGroup.gameObject.GetComponent<AutomationFindable>().AutomationId = "cardsNotOwnedGroup";


			// After the render order is reversed, both headers are moved with MakeRenderFirst.
			CollectionPanel.ReverseRenderOrder();
			CollectionPanel.MakeRenderFirst( CollectionHeader.gameObject );
			CollectionPanel.MakeRenderFirst( UnownedCardsHeader.gameObject );
		}

		protected override bool OnFocusOnCard( int cardViewId, bool assumeExpanded )
		{
			// Throws KeyNotFoundException if the id does not belong to a group registered with
			// this manager.
			CardGroupView group = CardViewIdToOwningGroup[cardViewId];
			CardCollectionPanelView panel = CardGroupToOwningPanel[group];
			GameObject cardHolder = group.GetCardHolder( cardViewId );
			RectTransform cardHolderRectTransform = (RectTransform)cardHolder.transform;
			float cardHeight = cardHolderRectTransform.rect.height;
			// Example: a card height of 200, a buffer fraction of 0.1 and an expanded fraction of
			// 0.5 give 20 above the card, and 20 below it or 120 when assumeExpanded, for a total
			// of 240 or 340.
			float bufferAboveCard = cardHeight * CardFocusBufferFraction;
			float bufferBelowCard = cardHeight * CardFocusExpandedBufferFraction;
			float topBuffer = bufferAboveCard;
			float bottomBuffer = bufferAboveCard + ( assumeExpanded ? bufferBelowCard : 0 );
			float totalFocusHeight = cardHeight + topBuffer + bottomBuffer;

			var isSplitterMoving = false;

			// The deck panel uses the splitter's top half and any other panel uses the bottom
			// half. A half that already fits is left alone, never shrunk, and the return value
			// reports whether a lerp was started.
			if( panel == DeckPanel )
			{
				if( CollectionSplitter.GetTopHeight() < totalFocusHeight )
				{
					CollectionSplitter.LerpTopToSize( totalFocusHeight, SplitterAdjustmentTime, false );
					isSplitterMoving = true;
				}
			}
			else
			{
				if( CollectionSplitter.GetBottomHeight() < totalFocusHeight )
				{
					CollectionSplitter.LerpBottomToSize( totalFocusHeight, SplitterAdjustmentTime, false );
					isSplitterMoving = true;
				}
			}

			return isSplitterMoving;
		}

		public void SetOwnedCardCount( int count )
		{
			// Zero shows an empty count instead of "0"; for example, 12 shows "12".
			CollectionHeader.SetCount( (count > 0 ? count.ToString() : string.Empty) );
		}

		public void SetUnownedCardCount( int count )
		{
			UnownedCardsHeader.SetCount( (count > 0 ? count.ToString() : string.Empty) );
		}

		public void SetEmptyDeckHeaderMessageVisible( bool isVisible )
		{
			DeckPanel.SetChildActive(EmptyDeckMessageHolder, isVisible );
		}

		public void SetFinishForMeButtonVisible( bool isVisible )
		{
			DeckPanel.SetChildActive(FinishForMeButtonHolder, isVisible);
		}
	}
}
