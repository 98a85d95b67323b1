using BravoNor.Core.Utilities;
using UnityEngine;

namespace BravoNor.Game
{
	/// <summary>
	/// A card as drawn outside the collection grid: in hand, in the hero select deck list, in the
	/// team builder's books.
	/// </summary>
	public interface CardView
	{
		GameObject GetGameObject();

		/// <summary>
		/// The marker shown on a card the player has not seen; made on first need.
		/// </summary>
		GameObject NewMarker { get; set; }

		/// <summary>
		/// Fills the card's face from its data.
		/// </summary>
		void OnCardLoaded(CardData cardData);

		void ShowInHand();

		void CardReveal();

		void SetIsOverActiveTarget(bool isOverActiveTarget);

		/// <summary>
		/// True when the world point is on the card.
		/// </summary>
		bool Overlaps(Vector2 position);

		void SetPosition(Vector3 position);

		CardDimmer GetDimmer();

		/// <summary>
		/// The entity of the game in progress the card stands for.
		/// </summary>
		int GetCardEntityId();

		CardFrameView GetFrame();

		CardAvatarView GetAvatar();

		VisualEffectManager GetVisualEffectManager();

		/// <summary>
		/// Back to the card as loaded: no active-target highlight; its dimming stays.
		/// </summary>
		void ResetState();

		/// <summary>
		/// Shows whether the card can be played now; an unplayable card is dimmed.
		/// </summary>
		void SetPlayable(bool isPlayable);

		void SetInHandSpriteAsset(Sprite sprite);
	}
}
