// Stand-in for the game engine's UI components. No drawing: each keeps the state the code sets
// (text, sprite, colour, interactable, isOn ...) in serialized fields, so copies and prefabs carry
// it, and Button/Toggle react to a click as the engine's do.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class Graphic : UIBehaviour
	{
		[SerializeField] protected Color m_Color = Color.white;
		[SerializeField] protected Material m_Material;
		[SerializeField] bool m_RaycastTarget = true;

		public virtual Color color { get { return m_Color; } set { m_Color = value; } }
		public virtual Material material { get { return m_Material ?? defaultMaterial; } set { if (m_Material != value) { m_Material = value; SetMaterialDirty(); } } }
		public virtual Material materialForRendering { get { return m_Material; } }
		static Material uiDefault;
		public virtual Material defaultMaterial { get { return uiDefault ?? (uiDefault = new Material { name = "Default UI Material" }); } }
		public bool raycastTarget { get { return m_RaycastTarget; } set { m_RaycastTarget = value; } }
		public RectTransform rectTransform { get { return (RectTransform)transform; } }
		public Canvas canvas { get { return GetComponentInParent<Canvas>(); } }
		/// <summary>
		/// Returns null here, unlike Unity's Graphic, which falls back to a white texture; Image
		/// below also gives null when it has no sprite.
		/// </summary>
		public virtual Texture mainTexture { get { return null; } }

		readonly List<Events.UnityAction> dirtyMaterialCallbacks = new List<Events.UnityAction>();

		public void RegisterDirtyMaterialCallback(Events.UnityAction action) { dirtyMaterialCallbacks.Add(action); }
		public void UnregisterDirtyMaterialCallback(Events.UnityAction action) { dirtyMaterialCallbacks.Remove(action); }

		public virtual void SetAllDirty() { SetMaterialDirty(); }
		public virtual void SetVerticesDirty() { }
		public virtual void SetMaterialDirty() { foreach (var callback in dirtyMaterialCallbacks.ToArray()) callback(); }
		public virtual void SetLayoutDirty() { }
		/// <summary>
		/// Does nothing here, unlike Unity's Image, which resizes the rect to the sprite's pixel
		/// size.
		/// </summary>
		public virtual void SetNativeSize() { }
		/// <summary>
		/// Sets the colour's alpha at once and ignores duration, unlike Unity, which fades the
		/// canvas renderer's alpha over time and leaves color as it is.
		/// </summary>
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { var c = color; c.a = alpha; color = c; }
		/// <summary>
		/// Assigns the colour at once, ignoring duration and useAlpha, unlike Unity, which tweens
		/// the canvas renderer's colour.
		/// </summary>
		public void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha) { color = targetColor; }
	}

	public class MaskableGraphic : Graphic
	{
		public bool maskable { get; set; } = true;
	}

	/// <summary>A value between its minimum and maximum, set by the code (no dragging here).</summary>
	public class Slider : Selectable
	{
		/// <summary>
		/// Plain fields with no clamping or change event, unlike Unity's Slider, which keeps value
		/// between minValue and maxValue and invokes onValueChanged.
		/// </summary>
		public float minValue;
		public float maxValue = 1f;
		public float value;
	}

	/// <summary>Clips its children to its rect; nothing is drawn here, so it only keeps its flag.</summary>
	public class Mask : UIBehaviour
	{
		public bool showMaskGraphic { get; set; } = true;
	}

	public class Text : MaskableGraphic
	{
		[SerializeField] protected string m_Text = "";
		[SerializeField] Font m_Font;
		[SerializeField] int m_FontSize = 14;

		public virtual string text { get { return m_Text; } set { m_Text = value ?? ""; } }
		public Font font { get { return m_Font; } set { m_Font = value; } }
		public int fontSize { get { return m_FontSize; } set { m_FontSize = value; } }
		public FontStyle fontStyle { get; set; }
		public TextAnchor alignment { get; set; }
		public bool resizeTextForBestFit { get; set; }
		public bool supportRichText { get; set; } = true;
		public float lineSpacing { get; set; } = 1f;
		public HorizontalWrapMode horizontalOverflow { get; set; }
		public VerticalWrapMode verticalOverflow { get; set; }
		/// <summary>
		/// A rough guess of half a font size per character, unlike Unity, which measures the glyphs
		/// of the font.
		/// </summary>
		public float preferredWidth { get { return text.Length * fontSize * 0.5f; } }
		public float preferredHeight { get { return fontSize; } }
	}

	public enum HorizontalWrapMode { Wrap, Overflow }
	public enum VerticalWrapMode { Truncate, Overflow }

	public class Image : MaskableGraphic
	{
		public enum Type { Simple, Sliced, Tiled, Filled }
		public enum FillMethod { Horizontal, Vertical, Radial90, Radial180, Radial360 }

		[SerializeField] Sprite m_Sprite;
		[SerializeField] float m_FillAmount = 1f;

		public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
		public Sprite overrideSprite { get; set; }
		public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }
		public Type type { get; set; }
		public FillMethod fillMethod { get; set; }
		public int fillOrigin { get; set; }
		public bool preserveAspect { get; set; }
		public bool fillCenter { get; set; } = true;
		public override Texture mainTexture { get { return sprite != null ? sprite.texture : null; } }
	}

	public class RawImage : MaskableGraphic
	{
		[SerializeField] Texture m_Texture;
		public Texture texture { get { return m_Texture; } set { m_Texture = value; } }
		public Rect uvRect { get; set; } = new Rect(0, 0, 1, 1);
	}

	public class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
	{
		public enum Transition { None, ColorTint, SpriteSwap, Animation }

		[SerializeField] bool m_Interactable = true;
		[SerializeField] Graphic m_TargetGraphic;

		public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }
		public Graphic targetGraphic { get { return m_TargetGraphic; } set { m_TargetGraphic = value; } }
		public Image image { get { return m_TargetGraphic as Image; } set { m_TargetGraphic = value; } }
		public Transition transition { get; set; }
		/// <summary>
		/// Checks only the flag, unlike Unity, which also returns false when a parent CanvasGroup
		/// blocks interaction.
		/// </summary>
		public virtual bool IsInteractable() { return m_Interactable; }
		public virtual void Select() { EventSystem.current.SetSelectedGameObject(gameObject); }
		public virtual void OnPointerDown(PointerEventData eventData) { }
		public virtual void OnPointerUp(PointerEventData eventData) { }
		public virtual void OnPointerEnter(PointerEventData eventData) { }
		public virtual void OnPointerExit(PointerEventData eventData) { }
	}

	public class Button : Selectable, IPointerClickHandler, ISubmitHandler
	{
		[Serializable]
		public class ButtonClickedEvent : UnityEvent { }

		[SerializeField] ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

		public ButtonClickedEvent onClick { get { return m_OnClick; } set { m_OnClick = value; } }

		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (IsActive() && IsInteractable())
			{
				m_OnClick.Invoke();
			}
		}

		public virtual void OnSubmit(BaseEventData eventData) { OnPointerClick(null); }
	}

	public class Toggle : Selectable, IPointerClickHandler
	{
		[Serializable]
		public class ToggleEvent : UnityEvent<bool> { }

		[SerializeField] bool m_IsOn;
		[SerializeField] ToggleGroup m_Group;
		public ToggleEvent onValueChanged = new ToggleEvent();
		public Graphic graphic;

		public ToggleGroup group { get { return m_Group; } set { m_Group = value; } }

		public bool isOn
		{
			get { return m_IsOn; }
			set
			{
				if (m_IsOn == value)
				{
					return;
				}
				m_IsOn = value;
				if (value && m_Group != null)
				{
					m_Group.NotifyToggleOn(this);
				}
				onValueChanged.Invoke(value);
			}
		}

		public void SetIsOnWithoutNotify(bool value) { m_IsOn = value; }

		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (IsActive() && IsInteractable())
			{
				isOn = !isOn;
			}
		}
	}

	public class ToggleGroup : UIBehaviour
	{
		readonly List<Toggle> toggles = new List<Toggle>();
		public bool allowSwitchOff { get; set; }

		public void RegisterToggle(Toggle toggle) { if (!toggles.Contains(toggle)) toggles.Add(toggle); }
		public void UnregisterToggle(Toggle toggle) { toggles.Remove(toggle); }
		public bool AnyTogglesOn() { return toggles.Exists(t => t.isOn); }
		public void SetAllTogglesOff() { foreach (var t in toggles.ToArray()) t.isOn = false; }

		internal void NotifyToggleOn(Toggle on)
		{
			RegisterToggle(on);
			foreach (var t in toggles.ToArray())
			{
				if (t != on)
				{
					t.SetIsOnWithoutNotify(false);
					t.onValueChanged.Invoke(false);
				}
			}
		}
	}
}

namespace UnityEngine
{
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
}
