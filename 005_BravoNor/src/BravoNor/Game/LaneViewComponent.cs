using System.Collections.Generic;
using UnityEngine;

namespace BravoNor.Game
{
	/// <summary>
	/// A lane of the board: its id (-1 for a lane no card may be played in), the four slots a card
	/// stands on (each side's front and back), and the card views placed under it.
	/// </summary>
	public class LaneViewComponent : MonoBehaviour
	{
		public int LaneId = -1;
		public Transform BackAllyPosition;
		public Transform FrontAllyPosition;
		public Transform BackEnemyPosition;
		public Transform FrontEnemyPosition;

		public int GetLaneId()
		{
			return LaneId;
		}

		public List<CardView> GetCardsInLane()
		{
			return new List<CardView>(GetComponentsInChildren<CardViewComponent>());
		}
	}
}
