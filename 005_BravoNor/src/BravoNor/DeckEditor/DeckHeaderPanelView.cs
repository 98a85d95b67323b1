using BravoNor.Engine.Components;
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.DeckEditor
{
	/// <summary>
	/// The deck editor's header: the hero and its class colours; a tapped colour is reported.
	/// </summary>
	public class DeckHeaderPanelView : MonoBehaviour
	{
		public DeckHeaderHeroSelectedPanelView HeroSelectedPanel;

		public readonly Signal<CardColor> OnHeroColorTappedSignal = new Signal<CardColor>();

		public void HandleHeroColorTapped(CardColor color)
		{
			OnHeroColorTappedSignal.Dispatch(color);
		}
	}
}
