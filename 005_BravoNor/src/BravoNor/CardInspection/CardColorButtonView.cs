using BravoNor.Engine.Components;
using UnityEngine;

namespace BravoNor.CardInspection
{
	/// <summary>
	/// A button standing for one class colour.
	/// </summary>
	public class CardColorButtonView : MonoBehaviour
	{
		public CardColor Color;
	}
}
