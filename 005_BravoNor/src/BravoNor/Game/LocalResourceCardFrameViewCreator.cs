/*
 * Instantiates a card frame prefab from Prefabs/CardFrames, named by the card's BaseId, and
 * returns whatever the instantiator gives, with no fallback for null.
 */
using BravoNor.Core.Utilities;

namespace BravoNor.Game
{
	public class LocalResourceCardFrameViewCreator : CardFrameViewCreatorInterface
	{
		[Inject]
		public ResourceInstantiator ResourceInstantiator
		{

			private get;
			set;

		}
		public CardFrameView CreateFrameView(CardData cardData) {
			string hardcodedPath = "Prefabs/CardFrames/" + cardData.BaseId;
			CardFrameView cardFrameView = ResourceInstantiator.InstantiatePrefab<CardFrameView, CardFrameViewComponent>( hardcodedPath);
			
			return cardFrameView;
		}
	}
}
