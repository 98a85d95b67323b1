/*
 * Unity component that acts as the card's view. It fills the name, cost and stats from card data
 * and switches the target highlight and in-hand picture. It dims the card when it is unplayable
 * and hit-tests a point against its collider by hand. Other code reaches the dimmer, frame, avatar
 * and effects through getters that return the inspector-assigned fields. GetCardEntityId returns
 * the public CardEntityId field, which must be set from outside.
 */
using BravoNor.Core.Utilities;
using BravoNor.Utilities;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.Game
{
	/// <summary>
	/// The card shell: frame, in-hand picture, name and the stats shown on the card.
	/// </summary>
	public class CardViewComponent : MonoBehaviour, CardView
	{
		/// <summary>
		/// SetPlayable passes 1 to the dimmer for a playable card and this value for an unplayable
		/// one.
		/// </summary>
		private const float UNPLAYABLE_BRIGHTNESS = 0.5f;

		public GameObject Frame;
		public Image InHandImage;
		public LocalizedTextSetter NameLabel;
		public TextMeshProUGUI CostText;
		public TextMeshProUGUI AttackText;
		public TextMeshProUGUI HealthText;
		public GameObject ActiveTargetHighlight;
		public Animator Animator;
		public CardDimmer Dimmer;
		public BoxCollider2D Collider;
		public CardFrameViewComponent FrameView;
		public CardAvatarViewComponent Avatar;
		public VisualEffectManager VisualEffects;

		public GameObject NewMarker { get; set; }

		public int CardEntityId;

		public int GetCardEntityId()
		{
			return CardEntityId;
		}

		public GameObject GetGameObject()
		{
			return gameObject;
		}

		/// <summary>
		/// Attack and health show only on fighters.
		/// </summary>
		public void OnCardLoaded(CardData cardData)
		{
			NameLabel.SetKey(CardTextConstants.GetName(cardData.PrefabName));
			CostText.text = cardData.DisplaySunCost.ToString();
			// The stat texts are set even for non-fighters; they are only hidden below.
			AttackText.text = cardData.DisplayAttack.ToString();
			HealthText.text = cardData.DisplayHealth.ToString();
			AttackText.gameObject.SetActive(cardData.IsFighter);
			HealthText.gameObject.SetActive(cardData.IsFighter);
		}

		public void ShowInHand()
		{
			InHandImage.gameObject.SetActive(true);
		}

		public void CardReveal()
		{
			Animator.SetTrigger("Reveal");
		}

		public void SetIsOverActiveTarget(bool isOverActiveTarget)
		{
			ActiveTargetHighlight.SetActive(isOverActiveTarget);
		}

		/// <summary>
		/// The collider's box, scaled with the card, around the card's position.
		/// </summary>
		public bool Overlaps(Vector2 position)
		{
			// With a collider size of 2×3 and lossyScale 0.5, the half-width is 0.5 and the
			// half-height is 0.75, so a point 0.6 to the side of the centre is outside. Rotation
			// is not taken into account, and points on the edges count as inside.
			Vector3 center = transform.position + (Vector3)Collider.offset;
			Vector3 scale = transform.lossyScale;
			float halfWidth = Collider.size.x * scale.x / 2f;
			float halfHeight = Collider.size.y * scale.y / 2f;
			return Mathf.Abs(position.x - center.x) <= halfWidth && Mathf.Abs(position.y - center.y) <= halfHeight;
		}

		public void SetPosition(Vector3 position)
		{
			transform.position = position;
		}

		public CardDimmer GetDimmer()
		{
			return Dimmer;
		}

		public CardFrameView GetFrame()
		{
			return FrameView;
		}

		public CardAvatarView GetAvatar()
		{
			return Avatar;
		}

		public VisualEffectManager GetVisualEffectManager()
		{
			return VisualEffects;
		}

		/// <summary>
		/// Only the active-target highlight is reset; the in-hand image and the dimmer keep their
		/// state.
		/// </summary>
		public void ResetState()
		{
			SetIsOverActiveTarget(false);
		}

		public void SetPlayable(bool isPlayable)
		{
			Dimmer.SetTarget(isPlayable ? 1f : UNPLAYABLE_BRIGHTNESS);
		}

		public void SetInHandSpriteAsset(Sprite sprite)
		{
			InHandImage.sprite = sprite;
		}
	}
}
