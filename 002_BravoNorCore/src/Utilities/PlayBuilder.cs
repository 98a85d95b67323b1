using System.Collections.Generic;
using BravoNor.Engine.Dtos;

namespace BravoNor.Core.Utilities
{
	/// <summary>
	/// Makes copies of plays from a pool; a copy handed back with ReturnToSender is reused.
	/// </summary>
	public class PlayBuilder
	{
		private readonly Stack<Play> Pool = new Stack<Play>();

		public Play BuildFromPlay(Play play)
		{
			var copy = Pool.Count > 0 ? Pool.Pop() : new Play();
			copy.PlayerId = play.PlayerId;
			copy.Type = play.Type;
			return copy;
		}

		public void ReturnToSender(Play play)
		{
			Pool.Push(play);
		}
	}
}
