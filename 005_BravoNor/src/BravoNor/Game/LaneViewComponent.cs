using System.Collections.Generic;
using UnityEngine;

namespace BravoNor.Game
{
	/// <summary>
	/// A lane of the board: its id (-1 for a lane no card may be played in), the four slots a card
	/// stands on (each side's front and back), the card views placed under it and the environment
	/// played on it.
	/// </summary>
	public class LaneViewComponent : MonoBehaviour, LaneViewController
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

		public CardView ActiveEnvironment { get; set; }

		public List<CardView> GetCardsInLane()
		{
			return new List<CardView>(GetComponentsInChildren<CardViewComponent>());
		}

		public List<CardView> GetCardViews()
		{
			return GetCardsInLane();
		}
	}
}
