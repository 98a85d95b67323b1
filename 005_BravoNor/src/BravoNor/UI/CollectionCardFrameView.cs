/*
 * Drives one collection card's visuals: stat labels and whether they show, the frame, background,
 * cost icon and tint, a grayed-out material, and simple grow, bounce and counter-flash animations.
 * Awake builds the attack and health sprite setters and caches the RectTransform. The first OnGUI
 * call then turns off text auto-sizing and every LayoutElement and AspectRatioFitter beneath the
 * card. CollectionCardFrameViewConfiguration.Apply pushes a whole configuration through the public
 * setters in one call. A button underlay can be attached later; the view parents it, forwards its
 * button taps as OnCardButtonTapped, and forgets it once it is hidden through
 * SetButtonUnderlayVisibility.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Game;
using BravoNor.Utilities;
using strange.extensions.signal.impl;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.UI
{
	// Intended to be a standalone representation of a card. So that designers can add it to
	// any art they want easily and know it will have the right card size, layout elements, etc.
	public class CollectionCardFrameView : MonoBehaviour
	{
		[Header("Object Components")]
		public GameObject CardRoot;
		public Transform ButtonUnderlayViewAttachPoint;

		[Header("Card Objects")]
		public Image FrameImage;
		public Image BackgroundImage;
		public Image CardFaceImage;

		[Header("Cost Objects")]
		public GameObject SunCostRootGameObject;
		public Image SunCostImage;
		public TextMeshProUGUI SunCostText;

		[Header("Attack Objects")]
		public GameObject AttackRootGameObject;
		/// <summary>
		/// Built in Awake by SpriteSetterFactory. The `as` cast leaves it null when the factory
		/// returns some other setter type, and SetImagesMaterial checks for that case.
		/// </summary>
		private ImageSpriteSetter AttackSpriteSetter;
		public TextMeshProUGUI AttackText;

		[Header("Health Objects")]
		public GameObject HealthRootGameObject;
		private ImageSpriteSetter HealthSpriteSetter;
		public TextMeshProUGUI HealthText;

		[Header("New Marker Objects")]
		public GameObject NewMarkerRootGameObject;
		public LocalizedTextSetter NewMarkerLabel;
		/// <summary>
		/// Tracks whether NewMarkerLabel is currently showing override text, so
		/// SetNewMarkerTextOverride only touches the label when that state flips.
		/// </summary>
		private bool IsTextOverrideSet = false;

		[Header("Count Objects")]
		public GameObject CountRootGameObject;
		public TextMeshProUGUI CountText;

		[Header("Asset Dependencies")]
		public Sprite PlantCostSprite;
		public Sprite ZombieCostSprite;
		public Material GrayedOutMaterial;
		public Material DefaultImageMaterial;
		public CardFrameIconSprites IconSprites;
		public CardFrameViewFrameSprites FrameSprites;
		public ScriptableObjectColorScheme ColorScheme;

		[Header("Tuning Parameters")]
		public float DisabledDimLevel = 0.4f;
		public float DisabledDimTime = 0;
		public float DisabledBrightenTime = 0.2f;

		[Header("Animation Parameters")]
		public SimplePropertyAnimator LittleBounceCurve;
		public SimplePropertyAnimator GrowInCurve;

		/// <summary>
		/// Kept so that an underlay attached after SetButtonTypes still receives the styles. It
		/// stays null until SetButtonTypes runs.
		/// </summary>
		private CollectionCardButtonUnderlayView.ButtonStyleType[] UnderlayButtonStyleTypes;
		/// <summary>
		/// The attached underlay. It is null when none is attached or after it was hidden through
		/// SetButtonUnderlayVisibility(false); button taps and visibility queries check it first.
		/// </summary>
		private CollectionCardButtonUnderlayView Underlay;
		public Signal OnCardTapped = new Signal();
		public Signal<CollectionCardButtonUnderlayView.ButtonStyleType> OnCardButtonTapped = new Signal<CollectionCardButtonUnderlayView.ButtonStyleType>();

		public RectTransform RectTransform { get; private set; }

		/// <summary>
		/// Ensures the auto-size and layout shutdown in OnGUI runs only once per instance.
		/// </summary>
		private bool HasDisabledAutoSize = false;

		public void Awake()
		{
			AttackSpriteSetter = SpriteSetterFactory.CreateSpriteSetter( AttackRootGameObject ) as ImageSpriteSetter;
			HealthSpriteSetter = SpriteSetterFactory.CreateSpriteSetter( HealthRootGameObject ) as ImageSpriteSetter;

			// Cached here and later given to attached underlays as their parent rect.
			RectTransform = GetComponent<RectTransform>();
		}

		/// <summary>
		/// On the first OnGUI call only, switches off auto-sizing on the stat, count and new-marker
		/// text and disables layout components below the card, so those components stop driving its
		/// size after that first pass.
		/// </summary>
		public void OnGUI()
		{
			if( !HasDisabledAutoSize )
			{
				HasDisabledAutoSize = true;

				ToggleTextAutoSize( false );
				DisableAllLayoutElements();
			}
		}

		public void DisableAllLayoutElements()
		{
			FindAndDisableComponents<LayoutElement>( gameObject );
			FindAndDisableComponents<AspectRatioFitter>( gameObject );
		}

		/// <summary>
		/// Passing true to GetComponentsInChildren also catches components on inactive children and
		/// on the root itself. The MonoBehaviour constraint is what exposes the enabled flag.
		/// </summary>
		private static void FindAndDisableComponents<T>( GameObject root ) where T : MonoBehaviour
		{
			T[] childLayoutElements = root.GetComponentsInChildren<T>( true );
			foreach( T layoutElement in childLayoutElements )
			{
				layoutElement.enabled = false;
			}
		}

		private void ToggleTextAutoSize( bool isEnabled )
		{
			SafeToggleTextComponentsAutoSize( isEnabled, HealthText, AttackText, SunCostText, CountText );
			SafeToggleLocalizedTextSetterAutoResize( NewMarkerLabel, isEnabled );
		}

		/// <summary>
		/// Replaces both signals with new instances instead of removing listeners, so every
		/// existing subscriber is dropped. Code that kept a reference to an old signal no longer
		/// receives dispatches from this view.
		/// </summary>
		public void ClearListeners()
		{
			OnCardTapped = new Signal();
			OnCardButtonTapped = new Signal<CollectionCardButtonUnderlayView.ButtonStyleType>();
		}

		public void SignalCardTapped()
		{
			OnCardTapped.Dispatch();
		}

		/// <summary>
		/// buttonId is the button's index in the underlay's AllButtons, as bound in
		/// SetButtonUnderlayTransform. Taps that arrive after the underlay was released are
		/// ignored.
		/// </summary>
		public void SignalCardButtonTapped( int buttonId )
		{
			if( Underlay != null )
			{
				OnCardButtonTapped.Dispatch( Underlay.GetButtonStyleTypeForButtonIndex( buttonId ) );
			}
		}

		public void ShowOnlyCard()
		{
			// Hides health, attack, count, the new marker and the cost icon, but leaves the cost
			// root and its text active; ShowStats, by contrast, toggles the whole cost root.
			SafeSetActive( false, HealthRootGameObject, AttackRootGameObject, CountRootGameObject, NewMarkerRootGameObject, SunCostImage.gameObject );
		}

		// Show, or hide, the stats associated with the card.
		public void ShowStats( bool show )
		{
			SafeSetActive( SunCostRootGameObject, show );
			SafeSetActive( AttackRootGameObject, show );
			SafeSetActive( HealthRootGameObject, show );
		}

		// Shows and sets sun cost stat accordingly
		public void SetSunCost( bool showSunCost, int amount )
		{
			SafeSetActive( SunCostRootGameObject, showSunCost );
			// The label is written even when the stat is hidden, so it is already correct if the
			// stat is shown later.
			SafeSetLabel( SunCostText, amount.ToString() );
		}

		// Shows and sets attack stat accordingly
		public void SetAttack( bool showAttack, int amount )
		{
			SafeSetActive( AttackRootGameObject, showAttack );
			SafeSetLabel( AttackText, amount.ToString() );
		}

		// Shows and sets health stat accordingly
		public void SetHealth( bool showHealth, int amount )
		{
			SafeSetActive( HealthRootGameObject, showHealth );
			SafeSetLabel( HealthText, amount.ToString() );
		}

		// Shows and sets count stat accordingly
		public void SetCount( bool showCount, int count )
		{
			SafeSetActive( CountRootGameObject, showCount );
			// For example, a count of 3 renders as "x3".
			SafeSetLabel( CountText, $"x{count}" );
		}

		public void SetAttackSprite( CardFrameIconType iconType )
		{
			SetIconSprite( AttackSpriteSetter, iconType );
		}

		public void SetHealthSprite( CardFrameIconType iconType )
		{
			SetIconSprite( HealthSpriteSetter, iconType );
		}

        /// <summary>
        /// Leaves the current sprite untouched when no IconSprites asset is assigned.
        /// </summary>
        private void SetIconSprite( SpriteSetter spriteSetter, CardFrameIconType iconType ) 
        {
            if (IconSprites != null)
            {
                spriteSetter.sprite = IconSprites.GetSpriteByType( iconType );
            }
        }

        // Configures the new card marker
		public void ShowNewMarker( bool show )
		{
			SafeSetActive( NewMarkerRootGameObject, show );
		}

		// Sets the card image
		public void SetCardFaceImage( Sprite image )
		{
			if( CardFaceImage != null )
			{
			    // overrideSprite takes precedence over the Image's own sprite. Passing null falls
			    // back to that sprite, which is how the pool clears card faces.
			    CardFaceImage.overrideSprite = image;
			}
		}

		// Sets the border style based on type
		public void SetFrameType( CardFrameSpriteData data )
		{
			if( FrameImage != null )
			{
			    // FrameSprites is not null-checked here. The frame front depends on the whole
			    // sprite data, while the background below depends only on IsFighter.
			    FrameImage.overrideSprite = FrameSprites.GetFrameFrontSprite( data );
			}
			if( BackgroundImage != null )
			{
			    BackgroundImage.overrideSprite = FrameSprites.GetFrameBackgroundSprite( data.IsFighter );
			}

            SetCostSprite( data.Faction );
		}

		/// <summary>
		/// Picks the cost icon per faction. PLANT clears the override so the Image's own sprite
		/// shows, ZOMBIE uses ZombieCostSprite, and chosenOne hides the icon; any other value
		/// leaves it unchanged.
		/// </summary>
		private void SetCostSprite( FactionType factionType )
		{
			switch( factionType )
			{
                case FactionType.PLANT:
                    if( SunCostImage != null )
                    {
                        SunCostImage.overrideSprite = null;
                        SunCostImage.gameObject.SetActive(true);
                    }
                    break;
				case FactionType.ZOMBIE:
					if( SunCostImage != null )
					{
						SunCostImage.overrideSprite = ZombieCostSprite;
						SunCostImage.gameObject.SetActive(true);
					}
					break;
				case FactionType.chosenOne:
                    if( SunCostImage != null )
                    {
                        SunCostImage.gameObject.SetActive(false);
                    }
					break;
			}
		}

		// Sets the card color
		public void SetColor( CardColor cardColor )
		{
			if( BackgroundImage != null )
			{
				// ColorScheme must be assigned whenever a background image exists, because only
				// BackgroundImage is checked.
				Color cardColorTint = ColorScheme.GetVisualColorForCardColor( cardColor );
				BackgroundImage.color = cardColorTint;
			}
		}

		// Takes an array of button types, which are used by the underlay for proper styling.
		// Should be called before using DisplayUnderlay so the buttons appear correctly.
		public void SetButtonTypes( CollectionCardButtonUnderlayView.ButtonStyleType[] buttonTypes )
		{
			UnderlayButtonStyleTypes = buttonTypes;
			if( Underlay != null )
			{
				Underlay.SetButtons( UnderlayButtonStyleTypes );
			}
		}

		// Sets the visibility of the underlay.
		public void SetButtonUnderlayVisibility( bool visible )
		{
			if( Underlay == null )
			{
				return;
			}
			// Hiding drops the reference right after starting the hide animation. The caller must
			// then attach a fresh underlay before buttons can show again.
			Underlay.AnimVisible( visible );
			if(!visible)
			{
				Underlay = null;
			}
		}

		// Returns the state of the underlay (visible or not).
		public bool GetButtonUnderlayVisibility()
		{
			if( Underlay == null )
			{
				return false;
			}
			return Underlay.IsVisible();
		}

		// Snap the overlay visible / hidden
		public void SnapUnderlayVisible( bool visible )
		{
			// Unlike SetButtonUnderlayVisibility, snapping hidden keeps the underlay attached.
			if(Underlay == null)
			{
				return;
			}

			Underlay.SnapVisible( visible );
		}

		// Attaches the given underlay view to display buttons over the card.
		public void AttachButtonUnderlay( CollectionCardButtonUnderlayView view )
		{
			Underlay = view;
			SetButtonUnderlayTransform( view );
			// Button styles come from the last SetButtonTypes call and are null if it was never
			// called.
			Underlay.SetButtons( UnderlayButtonStyleTypes );
		}

		// Parenting the view will automatically set it in the right place on the card.
		// This function controls doing that so it can be overridden in children Views
		public void SetButtonUnderlayTransform( CollectionCardButtonUnderlayView view )
		{
			RectTransform underlayTransform = view.RectTransform;

			view.UnderlayFitter.ParentRectTransform = RectTransform;
			underlayTransform.SetParent( ButtonUnderlayViewAttachPoint, false );
			underlayTransform.SetAsFirstSibling();

			// index copies i on each iteration. Without it, every lambda would capture the single
			// loop variable and report its final value, so each button would send
			// AllButtons.Count. Listeners are added again on every call.
			for( var i = 0; i < view.AllButtons.Count; i++ )
			{
				HeroesButton button = view.AllButtons[i];
				int index = i;

				button.TapSignal.AddListener( () => SignalCardButtonTapped( index ) );
			}
		}

		// Sets the card as disabled (greyed out), dimming it if it was previously undisabled.
		public void SetDisabled( bool disabled )
		{
			Material targetMaterial = GetDisabledMaterial(disabled);
			SetImagesMaterial( targetMaterial );
		}

		public void SetDisabledImmediately( bool disabled )
		{
			Material targetMaterial = GetDisabledMaterial(disabled);
			SetImagesMaterial( targetMaterial );
		}

		/// <summary>
		/// Applies one material to the four card images, skipping unassigned ones, and to the
		/// attack and health icon setters when they exist.
		/// </summary>
		private void SetImagesMaterial( Material targetMaterial )
		{
			SetImagesMaterial( targetMaterial, FrameImage, CardFaceImage, BackgroundImage, SunCostImage );
			if( AttackSpriteSetter != null )
			{
				AttackSpriteSetter.material = targetMaterial;
			}
			if( HealthSpriteSetter != null )
			{
				HealthSpriteSetter.material = targetMaterial;
			}
		}

		public void AnimSnapHide()
		{
			// Scaling CardRoot to zero hides the card visually while it stays active; AnimSnapShow
			// restores a scale of 1.
			CardRoot.transform.localScale = Vector3.zero;
		}

		public void AnimSnapShow()
		{
			CardRoot.transform.localScale = Vector3.one;
		}

		public void AnimGrowIn()
		{
			GrowInCurve.StartAnimation();
		}

		public void AnimLittleBounce()
		{
			LittleBounceCurve.StartAnimation();
		}

		public void PingCounter()
		{
			if( CountRootGameObject != null )
			{
				// Runs only when a count root exists. It tweens CountText between white and red,
				// 0.15 s per leg, eased and ping-ponged with a loop count of 4, started on this
				// gameObject.
				LTDescr pingTween = TweenFactory.GetInstance().Value( gameObject, UpdateCounterColor, Color.white, Color.red, 0.15f );
				pingTween.tweenType = LeanTweenType.easeInOutQuad;
				pingTween.loopType = LeanTweenType.pingPong;
				pingTween.loopCount = 4;
			}
		}

		private void UpdateCounterColor( Color newColor )
		{
			if( CountText != null )
			{
				CountText.color = newColor;
			}
		}

		private Material GetDisabledMaterial( bool disabled )
		{
			// Chooses GrayedOutMaterial when disabled and DefaultImageMaterial otherwise.
			return disabled ? GrayedOutMaterial : DefaultImageMaterial;
		}

		private static void SafeSetActive( GameObject go, bool active )
		{
			if( go != null )
			{
				go.SetActive( active );
			}
		}

		private static void SafeSetLabel( TextMeshProUGUI label, string text )
		{
			if( label != null )
			{
				label.text = text;
			}
		}

		public void SetNewMarkerTextOverride( string newMarkerTextOverridePreLocalized )
		{
			if( NewMarkerLabel == null )
			{
				return;
			}

			// Null and "" both count as "no override".
			bool isTextOverrideSet = !String.IsNullOrEmpty( newMarkerTextOverridePreLocalized );

			// The label changes only when the state switches between override and no override.
			// Example: "SALE" followed by "HOT" leaves "SALE" showing, because both count as set;
			// a later null restores the NEW_CONTENT key. Before any override has been set, an
			// empty value does nothing.
			if( isTextOverrideSet == IsTextOverrideSet )
			{
				return;
			}

			IsTextOverrideSet = isTextOverrideSet;

			if( isTextOverrideSet )
			{
				NewMarkerLabel.SetText( newMarkerTextOverridePreLocalized );
			}
			else
			{
				NewMarkerLabel.SetKey( "NEW_CONTENT" );
			}
		}

		private static void SafeToggleTextAutoSize( TextMeshProUGUI textComponent, bool active )
		{
			if( textComponent == null )
			{
				return;
			}

			textComponent.enableAutoSizing = active;
		}

		private static void SafeToggleLocalizedTextSetterAutoResize( LocalizedTextSetter textSetter, bool isEnabled )
		{
			if( textSetter == null )
			{
				return;
			}

			textSetter.ToggleAutoResize( isEnabled );
		}

		/// <summary>
		/// This overload puts the bool first, so a call with a single GameObject resolves to the
		/// other overload. That overload skips null entries.
		/// </summary>
		private static void SafeSetActive( bool active, params GameObject[] objects )
		{
			if( objects == null )
			{
				return;
			}

			int objectCount = objects.Length;

			for( var i = 0; i < objectCount; i++ )
			{
				SafeSetActive( objects[i], active );
			}
		}

		private static void SafeToggleTextComponentsAutoSize( bool isEnabled, params TextMeshProUGUI[] textComponents )
		{
			if( textComponents == null )
			{
				return;
			}

			int componentCount = textComponents.Length;

			for( var i = 0; i < componentCount; i++ )
			{
				SafeToggleTextAutoSize( textComponents[i], isEnabled );
			}
		}

		private static void SetImagesMaterial( Material material, params Image[] images )
		{
			if( images == null )
			{
				return;
			}

			int imageCount = images.Length;

			for( var i = 0; i < imageCount; i++ )
			{
				Image image = images[i];

				if( image == null )
				{
					continue;
				}

				image.material = material;
			}
		}
	}

	/// <summary>
	/// An inspector-editable bundle of everything a card view shows, applied to a view in one go by
	/// Apply.
	/// </summary>
	[Serializable]
	public struct CollectionCardFrameViewConfiguration
	{
		public bool ShowHealth;
		public int HealthAmount;
		public bool ShowAttack;
		public int AttackAmount;
		public bool ShowCost;
		public int CostAmount;
		public bool ShowCount;
		public int CountAmount;
		public bool ShowNewMarker;
		public string NewMarkerTextOverride;
		public bool Disabled;
		public FactionType Faction;
		public CardColor Color;
		public RarityValue Rarity;
		public string Set;
		public bool IsFighter;
		public bool IsPower;
		public Sprite CardFace;
		public CardFrameIconType AttackSpriteType;
		public CardFrameIconType HealthSpriteType;
		public CollectionCardButtonUnderlayView.ButtonStyleType[] ButtonTypes;

		/// <summary>
		/// Calls the view setters in a fixed order: stats and count, new-marker visibility before
		/// its text, icon sprites, then the frame built from faction, rarity, set and the fighter
		/// and power flags, then color, face, material, and last the button styles for any
		/// underlay.
		/// </summary>
		public void Apply( CollectionCardFrameView card )
		{
			card.SetHealth( ShowHealth, HealthAmount );
			card.SetAttack( ShowAttack, AttackAmount );
			card.SetSunCost( ShowCost, CostAmount );
			card.SetCount( ShowCount, CountAmount );
			card.ShowNewMarker( ShowNewMarker );
			card.SetNewMarkerTextOverride( NewMarkerTextOverride );
			card.SetAttackSprite( AttackSpriteType );
			card.SetHealthSprite( HealthSpriteType );

			CardFrameSpriteData data = new CardFrameSpriteData()
			{
				Faction = Faction,
				Rarity = Rarity,
				Set = Set,
				IsFighter = IsFighter,
				IsPower = IsPower
			};
			
			card.SetFrameType( data );
			
			card.SetColor( Color );
			card.SetCardFaceImage( CardFace );
			card.SetDisabledImmediately( Disabled );

			card.SetButtonTypes( ButtonTypes );
		}
	}
}
