/*
 * A test scene controller that clones one card view, applies the plant fighter configuration to
 * every copy, and toggles a button underlay on tap so that only one card shows buttons at a time.
 * The Show methods reapply one of four inspector configurations to the original card, which is
 * always the first list entry.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BravoNor.UI
{
	public class CollectionCardFrameViewTestController : MonoBehaviour
	{
		public CollectionCardFrameView TestCardFrameView;
		public CollectionCardButtonUnderlayView CardButtonUnderlayViewPrefab;
		public CollectionCardFrameViewConfiguration PlantFighterConfiguration;
		public CollectionCardFrameViewConfiguration PlantTrickConfiguration;
		public CollectionCardFrameViewConfiguration ZombieFighterConfiguration;
		public CollectionCardFrameViewConfiguration ZombieTrickConfiguration;

		public int NumCopiesToMake;

		private readonly List<CollectionCardFrameView> AllCardFrameViews = new List<CollectionCardFrameView>();

		public void Awake()
		{
			AllCardFrameViews.Add( TestCardFrameView );

			for( var i = 0; i < NumCopiesToMake; i++ )
			{
				CollectionCardFrameView newCopy = Instantiate( TestCardFrameView );
				// Each copy is wrapped in a new RectTransform object placed under the original
				// card's grandparent, so the original card must have at least two ancestors.
				var parentObj = new GameObject();
				parentObj.AddComponent<RectTransform>();
				parentObj.transform.SetParent( TestCardFrameView.transform.parent.parent, false );
				newCopy.transform.SetParent( parentObj.transform, false );
				AllCardFrameViews.Add( newCopy );
			}

			// Setup runs 0.01 s later through Invoke by method name, so renaming SetupCardCopies
			// silently stops it.
			Invoke( "SetupCardCopies", 0.01f );
		}

		private void SetupCardCopies()
		{
			for( var i = 0; i < AllCardFrameViews.Count; i++ )
			{
				CollectionCardFrameView cardView = AllCardFrameViews[i];
				SetupCardView( cardView );
			}
		}

		public void ShowPlantFighter()
		{
			PlantFighterConfiguration.Apply( AllCardFrameViews[0] );
		}

		public void ShowPlantTrick()
		{
			PlantTrickConfiguration.Apply( AllCardFrameViews[0] );
		}

		public void ShowZombieFighter()
		{
			ZombieFighterConfiguration.Apply( AllCardFrameViews[0] );
		}

		public void ShowZombieTrick()
		{
			ZombieTrickConfiguration.Apply( AllCardFrameViews[0] );
		}

		private void SetupCardView( CollectionCardFrameView cardView )
		{
			PlantFighterConfiguration.Apply( cardView );

			cardView.OnCardTapped.AddListener( () => HandleCardTapped( cardView ) );
		}

		private void HandleCardTapped( CollectionCardFrameView cardView )
		{
			// The target state is read before every underlay is hidden, because hiding releases
			// the underlay and would make this check return false. Example: tapping a card whose
			// buttons are showing gives false, hides all underlays and returns; tapping any other
			// card closes the open one and opens the tapped card.
			bool targetUnderlayState = !cardView.GetButtonUnderlayVisibility();

			for( var i = 0; i < AllCardFrameViews.Count; i++ )
			{
				CollectionCardFrameView card = AllCardFrameViews[i];
				card.SetButtonUnderlayVisibility( false );
			}

			if( targetUnderlayState == false )
			{
				return;
			}

			// A new underlay is created each time a card opens, since hiding released the previous
			// reference.
			cardView.AttachButtonUnderlay( CollectionCardButtonUnderlayView.CreateButtonUnderlayView( CardButtonUnderlayViewPrefab ) );
			cardView.SetButtonUnderlayVisibility( true );
			cardView.AnimLittleBounce();
		}
	}
}
