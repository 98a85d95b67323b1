using BravoNor.Engine;

using System.Collections.Generic;

namespace BravoNor.Core.Data
{
	[ExcludeFromCodeCoverage]
	public class QuestConfig
	{
		public string QuestId;
		public string Title;
		public string Description;
		public FactionType RelevantFactions;
		/// <summary>
		/// Filled by the loaded data; starts empty, never null.
		/// </summary>
		public List<int> RewardTiers = new List<int>();
		/// <summary>
		/// Readonly reference: callers add events to this list but cannot replace it.
		/// </summary>
		public readonly List<QuestEventConfig> QuestEvents = new List<QuestEventConfig>();

	}
}
