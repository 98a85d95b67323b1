using TMPro;
using UnityEngine;

namespace BravoNor.Game
{
	/// <summary>
	/// The "xN" badge on a card.
	/// </summary>
	public class CardCountDisplay : MonoBehaviour
	{
		public TextMeshProUGUI Label;
	}
}
