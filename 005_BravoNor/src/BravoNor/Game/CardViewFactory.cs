using System;
using BravoNor.Core.Utilities;
using UnityEngine;

namespace BravoNor.Game
{
	/// <summary>
	/// Makes card views from the card shell prefab and fills them from the card's data.
	/// </summary>
	public class CardViewFactory
	{
		private const string CARD_SHELL_PATH = "Prefabs/CardShell/CardShell";

		[Inject]
		public ResourceLoader ResourceLoader { private get; set; }

		[Inject]
		public CardDataProvider CardDataProvider { private get; set; }

		[Inject]
		public CardInHandSpriteLoaderInterface CardInHandSpriteLoader { private get; set; }

		public CardView CreateCard(int cardId, CardViewConfiguration configuration)
		{
			return CreateFromShell(ResourceLoader.LoadResource<GameObject>(CARD_SHELL_PATH), cardId, configuration, null);
		}

		/// <summary>
		/// The shell is loaded asynchronously; the view is made under the attach point and handed
		/// on unless the request was cancelled first.
		/// </summary>
		public ResourceLoadRequest CreateCardAsync(int cardId, CardViewConfiguration configuration, GameObject attachPoint, Action<CardView> onCreated)
		{
			ResourceLoadRequest request = new ResourceLoadRequest();
			ResourceLoader.LoadResourceAsync<GameObject>(CARD_SHELL_PATH, shell =>
			{
				if (!request.IsCancelled)
				{
					onCreated(CreateFromShell(shell, cardId, configuration, attachPoint));
				}
			});
			return request;
		}

		private CardView CreateFromShell(GameObject shell, int cardId, CardViewConfiguration configuration, GameObject attachPoint)
		{
			GameObject cardObject = UnityEngine.Object.Instantiate(shell, attachPoint != null ? attachPoint.transform : null, false);
			cardObject.name = shell.name;
			CardViewComponent cardView = cardObject.GetComponent<CardViewComponent>();
			cardView.Frame.SetActive(configuration.Frame);
			if (configuration.InHandSprite)
			{
				cardView.InHandImage.sprite = CardInHandSpriteLoader.LoadCardInHandSprite(cardId);
			}
			cardView.OnCardLoaded(CardDataProvider.GetCardData(cardId));
			return cardView;
		}
	}
}
