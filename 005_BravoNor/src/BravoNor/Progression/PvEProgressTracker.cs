using System.Collections.Generic;
using BravoNor.Identity;

namespace BravoNor.Progression
{
	/// <summary>
	/// The campaign nodes the player has won, by progression id, kept in the "PvEProgress" file;
	/// wins are written on Save.
	/// </summary>
	public class PvEProgressTracker : AbstractIdentityBasedPersister<Dictionary<string, List<int>>>
	{
		private Dictionary<string, List<int>> Wins;

		protected override string GetFileName()
		{
			return "PvEProgress";
		}

		public void RecordWin(string progressionId, int nodeIndex)
		{
			if (Wins == null)
			{
				Wins = LoadOrCreate();
			}
			List<int> nodes;
			if (!Wins.TryGetValue(progressionId, out nodes))
			{
				nodes = new List<int>();
				Wins[progressionId] = nodes;
			}
			if (!nodes.Contains(nodeIndex))
			{
				nodes.Add(nodeIndex);
			}
		}

		public void Clear()
		{
			Wins = null;
			Delete();
		}

		public void Save()
		{
			Write(Wins ?? LoadOrCreate());
		}
	}
}
