// Stand-in for the game engine's scroll view: it keeps its normalized positions (1 is the top)
// and reports each change; there is no dragging or layout.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class ScrollRect : EventSystems.UIBehaviour
	{
		[Serializable]
		public class ScrollRectEvent : UnityEvent<Vector2> { }

		public RectTransform content;
		public RectTransform viewport;
		public bool horizontal = true;
		public bool vertical = true;
		public float scrollSensitivity = 1f;

		[SerializeField] ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();
		[SerializeField] Vector2 m_NormalizedPosition = new Vector2(0, 1);

		public ScrollRectEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

		public Vector2 normalizedPosition
		{
			get { return m_NormalizedPosition; }
			set
			{
				if (m_NormalizedPosition.x == value.x && m_NormalizedPosition.y == value.y)
				{
					return;
				}
				m_NormalizedPosition = value;
				m_OnValueChanged.Invoke(value);
			}
		}

		public float horizontalNormalizedPosition { get { return normalizedPosition.x; } set { normalizedPosition = new Vector2(value, normalizedPosition.y); } }
		public float verticalNormalizedPosition { get { return normalizedPosition.y; } set { normalizedPosition = new Vector2(normalizedPosition.x, value); } }
	}
}
