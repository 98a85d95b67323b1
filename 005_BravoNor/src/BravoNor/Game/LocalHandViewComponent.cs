using System.Collections.Generic;
using UnityEngine;

namespace BravoNor.Game
{
	/// <summary>
	/// The local player's hand: its cards are its children. A dragged card is tested against the
	/// board at its release point moved by DragCollisionOffset.
	/// </summary>
	public class LocalHandViewComponent : MonoBehaviour, HandView
	{
		public Vector3 DragCollisionOffset;

		public List<CardView> GetCardsInHand()
		{
			return new List<CardView>(GetComponentsInChildren<CardViewComponent>());
		}
	}
}
