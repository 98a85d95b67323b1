using strange.extensions.signal.impl;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IxlaRia
{
	/// <summary>
	/// Small helpers for the framework's views that tolerate parts a prefab leaves out.
	/// </summary>
	public static class ViewUtils
	{
		/// <summary>
		/// A click on the button dispatches the signal.
		/// </summary>
		public static void BindSignalToButton(Button button, Signal signal)
		{
			if (button != null && signal != null)
			{
				button.onClick.AddListener(signal.Dispatch);
			}
		}

		public static void SetActiveSafe(GameObject gameObject, bool active)
		{
			if (gameObject != null)
			{
				gameObject.SetActive(active);
			}
		}

		public static void SetActiveSafe(Component component, bool active)
		{
			if (component != null)
			{
				component.gameObject.SetActive(active);
			}
		}

		/// <summary>
		/// Sets the text on whichever of the two text components the view has.
		/// </summary>
		public static void SetTextOrTextMeshProText(Text text, TMP_Text textMeshPro, string value)
		{
			if (text != null)
			{
				text.text = value;
			}
			if (textMeshPro != null)
			{
				textMeshPro.text = value;
			}
		}

		/// <summary>
		/// Downloads the image at the URL into the dynamic image; an empty URL changes nothing.
		/// </summary>
		public static void SetDynamicImage(DynamicImage image, string url)
		{
			if (image != null && !string.IsNullOrEmpty(url))
			{
				image.Load(url);
			}
		}
	}
}
