/*
 * Recycles card frame views using two stacks. A returned card goes on the fresh stack with its
 * underlay snapped hidden, and DeactivateReturnedCards later moves it under the unused-object
 * holder onto the stale stack. GetCardFrameView reuses fresh cards first, then stale ones, and
 * instantiates from the template only when both stacks are empty. Cards that are handed out are
 * not tracked until they are returned.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BravoNor.UI
{
	public class CollectionCardFrameViewPool
	{
		private readonly GameObjectInstantiator GameObjectInstantiator;
		private readonly GameObject TemplateCardFrameView;
		private readonly Transform UnusedObjectParent;

		private readonly Stack<CollectionCardFrameView> FreshReturnsPool = new Stack<CollectionCardFrameView>();
		private readonly Stack<CollectionCardFrameView> StaleReturnsPool = new Stack<CollectionCardFrameView>();

		public CollectionCardFrameViewPool( GameObjectInstantiator instantiator, GameObject templateCardFrameView, GameObject unusedObjectParent )
		{
			GameObjectInstantiator = instantiator;
			TemplateCardFrameView = templateCardFrameView;
			// A null holder is kept as null, so DeactivateReturnedCards then reparents cards to
			// the scene root.
			UnusedObjectParent = unusedObjectParent != null ? unusedObjectParent.transform : null;
		}

		public CollectionCardFrameView GetCardFrameView()
		{
			CollectionCardFrameView existingCardFrameView = GetReturnedCard();

			if( existingCardFrameView != null )
			{
				// A reused card is reactivated if it is inactive. Its content and parent are left
				// as they were when it was returned.
				if( !existingCardFrameView.gameObject.activeSelf )
				{
					existingCardFrameView.gameObject.SetActive( true );
				}

				return existingCardFrameView;
			}

			// Creates a new copy of the template; the pool keeps no reference to it until it is
			// returned.
			GameObject cardFrameObject = GameObjectInstantiator.InstantiatePrefabWithoutContextAdd( TemplateCardFrameView.gameObject );

			return cardFrameObject.GetComponent<CollectionCardFrameView>();
		}

		public void ReturnCardFrameView( CollectionCardFrameView card )
		{
			FreshReturnsPool.Push( card );
			card.SnapUnderlayVisible( false );
		}

		/// <summary>
		/// Reparents every fresh card under the unused holder and moves it to the stale stack. It
		/// does not call SetActive on these cards.
		/// </summary>
		public void DeactivateReturnedCards()
		{
			while( FreshReturnsPool.Count > 0 )
			{
				CollectionCardFrameView card = FreshReturnsPool.Pop();

				card.transform.SetParent( UnusedObjectParent, false );
				StaleReturnsPool.Push( card );
			}
		}

		public Transform GetUnusedCardHolder()
		{
			return UnusedObjectParent;
		}

		public void RemoveSpritesFromCards()
		{
			RemoveSpritesFromCardsInPool( FreshReturnsPool );
			RemoveSpritesFromCardsInPool( StaleReturnsPool );
		}

		private void RemoveSpritesFromCardsInPool( Stack<CollectionCardFrameView> cardPool )
		{
			foreach( CollectionCardFrameView card in cardPool )
			{
				// The null check also skips cards whose GameObject was destroyed, since Unity's
				// equality treats destroyed objects as null.
				if( card != null )
				{
					card.SetCardFaceImage( null );
				}
			}
		}

		/// <summary>
		/// Only drops references; the pooled GameObjects are not destroyed.
		/// </summary>
		public void ClearPool()
		{
			FreshReturnsPool.Clear();
			StaleReturnsPool.Clear();
		}

		private CollectionCardFrameView GetReturnedCard()
		{
			if( FreshReturnsPool.Count > 0 )
			{
				return FreshReturnsPool.Pop();
			}

			if( StaleReturnsPool.Count > 0 )
			{
				return StaleReturnsPool.Pop();
			}

			return null;
		}
	}
}
