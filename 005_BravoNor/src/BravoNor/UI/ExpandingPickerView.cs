/*
 * Builds option copies from a template under a holder, shows a chosen option's sprite in one
 * image, and opens or closes the holder. Expand and Collapse act only on a real change of
 * IsExpanded, so each signal fires once per change.
 */
using System;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.UI
{
	/// <summary>
	/// A picker that shows only its selected option until expanded, then every option. Each
	/// option is a copy of the template, named after its sprite.
	/// </summary>
	public class ExpandingPickerView : MonoBehaviour
	{
		public ExpandingPickerOptionView OptionTemplate;
		public Transform OptionHolder;
		public Image SelectedOptionImage;

		public Signal ExpandedSignal = new Signal();
		public Signal CollapsedSignal = new Signal();

		private bool IsExpanded;

		public ExpandingPickerOptionView AddOption(Sprite sprite, Action onTapped)
		{
			// Passing false keeps the template's local layout under the holder; SetActive(true)
			// shows the copy even if the template is inactive.
			ExpandingPickerOptionView option = Instantiate(OptionTemplate, OptionHolder, false);
			option.name = sprite != null ? sprite.name : "Option";
			option.gameObject.SetActive(true);
			option.Icon.sprite = sprite;
			// A null onTapped fails only when the button is tapped.
			option.Button.onClick.AddListener(() => onTapped());
			return option;
		}

		/// <summary>
		/// Copies the sprite, so later icon changes are not reflected.
		/// </summary>
		public void SetSelectedOption(ExpandingPickerOptionView option)
		{
			SelectedOptionImage.sprite = option.Icon.sprite;
		}

		public bool GetIsExpanded()
		{
			return IsExpanded;
		}

		public void Expand()
		{
			if (IsExpanded)
			{
				return;
			}
			IsExpanded = true;
			OptionHolder.gameObject.SetActive(true);
			ExpandedSignal.Dispatch();
		}

		public void Collapse()
		{
			if (!IsExpanded)
			{
				return;
			}
			IsExpanded = false;
			OptionHolder.gameObject.SetActive(false);
			CollapsedSignal.Dispatch();
		}
	}
}
