using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.UI
{
	public static class ScrollRectUtils
	{
		public enum ScrollDir
		{
			None,
			Up,
			Down
		}

		/// <summary>
		/// How far the content can scroll: its height beyond the viewport's, never below 0.
		/// </summary>
		public static float GetScrollRangeVertical(ScrollRect scrollRect)
		{
			float viewportHeight = ((RectTransform)scrollRect.transform).rect.height;
			float contentHeight = scrollRect.content != null ? scrollRect.content.rect.height : viewportHeight;
			return Mathf.Max(0f, contentHeight - viewportHeight);
		}

		/// <summary>
		/// The child's top position, measured down from the content's top.
		/// </summary>
		public static float GetChildTop(ScrollRect scrollRect, RectTransform child)
		{
			return scrollRect.content.position.y - (child.position.y + child.rect.yMax);
		}

		/// <summary>
		/// Whether the child, with the buffers around it, lies above or below the part of the
		/// content in view.
		/// </summary>
		public static ScrollDir NeedsToScrollToFocusOnChildElement(ScrollRect scrollRect, RectTransform child, float topBuffer, float bottomBuffer)
		{
			float scrolled = (1f - scrollRect.verticalNormalizedPosition) * GetScrollRangeVertical(scrollRect);
			float viewportHeight = ((RectTransform)scrollRect.transform).rect.height;
			float top = GetChildTop(scrollRect, child) - topBuffer;
			float bottom = GetChildTop(scrollRect, child) + child.rect.height + bottomBuffer;
			if (top < scrolled)
			{
				return ScrollDir.Up;
			}
			return bottom > scrolled + viewportHeight ? ScrollDir.Down : ScrollDir.None;
		}
	}
}
