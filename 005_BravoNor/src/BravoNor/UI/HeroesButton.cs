using BravoNor.Utilities;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace BravoNor.UI
{
	/// <summary>
	/// The game's button: a tap, when the button is interactable, dispatches TapSignal as well as
	/// onClick. Its label is a localized text below it.
	/// </summary>
	public class HeroesButton : Button
	{
		public Signal TapSignal = new Signal();

		public override void OnPointerClick(PointerEventData eventData)
		{
			if (IsActive() && IsInteractable())
			{
				base.OnPointerClick(eventData);
				TapSignal.Dispatch();
			}
		}

		/// <summary>
		/// Shows the localized text of the key on the button's label.
		/// </summary>
		public void SetLabel(string localizationKey)
		{
			var label = GetComponentInChildren<LocalizedTextSetter>(true);
			if (label != null)
			{
				label.SetKey(localizationKey);
			}
		}

		public void SetColor(Color color)
		{
			if (targetGraphic != null)
			{
				targetGraphic.color = color;
			}
		}
	}
}
