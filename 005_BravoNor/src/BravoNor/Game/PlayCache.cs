using System.Collections.Generic;
using BravoNor.Engine.Dtos;

namespace BravoNor.Game
{
	/// <summary>
	/// The moves the game offers the local player now, by the card entity they play.
	/// </summary>
	public class PlayCache
	{
		private readonly Dictionary<int, List<Play>> PlaysByCard = new Dictionary<int, List<Play>>();

		public void SetPlaysForCard(int cardEntityId, List<Play> plays)
		{
			PlaysByCard[cardEntityId] = plays;
		}

		/// <summary>
		/// Null when the game offers the card no move.
		/// </summary>
		public List<Play> GetPlaysForCard(int cardEntityId)
		{
			List<Play> plays;
			return PlaysByCard.TryGetValue(cardEntityId, out plays) ? plays : null;
		}
	}
}
