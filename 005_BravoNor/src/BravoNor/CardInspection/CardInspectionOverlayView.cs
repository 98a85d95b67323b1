using BravoNor.UI;
using BravoNor.Utilities;
using TMPro;
using UnityEngine;

namespace BravoNor.CardInspection
{
	/// <summary>
	/// The inspection overlay: the inspected item's name, its stats line, its colour, a lock for
	/// a hero the player does not own, the paging buttons and the close button.
	/// </summary>
	public class CardInspectionOverlayView : MonoBehaviour
	{
		public LocalizedTextSetter NameLabel;
		public TextMeshProUGUI StatsText;
		public CardInspectionColorView ColorView;
		public GameObject LockedIcon;
		public HeroesButton PreviousButton;
		public HeroesButton NextButton;
		public HeroesButton CloseButton;
	}
}
