using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.DeckEditor
{
	/// <summary>
	/// The deck's hero in the deck editor's header, with its signature superpower; a tap on
	/// either is reported.
	/// </summary>
	public class DeckHeaderHeroSelectedPanelView : MonoBehaviour
	{
		public Image HeroImage;
		public Image SuperpowerImage;

		public readonly Signal OnHeroTapped = new Signal();
		public readonly Signal OnSuperpowerCardTapped = new Signal();

		public void SetHero(string heroId, Sprite superpowerSprite)
		{
			HeroImage.name = heroId;
			SuperpowerImage.sprite = superpowerSprite;
			SuperpowerImage.gameObject.SetActive(superpowerSprite != null);
		}

		public void HandleHeroTapped()
		{
			OnHeroTapped.Dispatch();
		}

		public void HandleSuperpowerTapped()
		{
			OnSuperpowerCardTapped.Dispatch();
		}
	}
}
