/*
 * A MonoBehaviour that only holds references to the text, buttons and images of one deck choice
 * entry; it has no behavior of its own.
 */
using BravoNor.HeroSelect;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace BravoNor.HeroSelect
{
	public class DeckChoiceButton : MonoBehaviour
	{
		public Text DeckName;

		public TMPro.TextMeshProUGUI DeckCount;

		public TMPro.TextMeshProUGUI CreateLabel;

		public RectTransform TrashButton;

		public RectTransform EditButton;

		public Image BackgroundImage;

		public Image HighlightImage;
	}
}
