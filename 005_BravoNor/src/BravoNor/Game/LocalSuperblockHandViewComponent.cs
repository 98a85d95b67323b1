using System.Collections.Generic;
using UnityEngine;

namespace BravoNor.Game
{
	/// <summary>
	/// The local player's superblock hand: the superpower cards offered when a block fills the
	/// meter, in the order shown.
	/// </summary>
	public class LocalSuperblockHandViewComponent : MonoBehaviour, HandView
	{
		public List<CardView> CardsInHand = new List<CardView>();

		public List<CardView> GetCardsInHand()
		{
			return CardsInHand;
		}
	}
}
