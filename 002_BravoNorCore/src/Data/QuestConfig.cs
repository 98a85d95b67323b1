/*
 * Holds one quest's ID, display text, relevant factions and reward tier, plus the event configs
 * that make up the quest.
 */
using BravoNor.Engine;

using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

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
		/// Index of the quest's reward level.
		/// </summary>
		public int RewardTier;
		/// <summary>
		/// The reference is readonly, but the list starts empty and is filled in place.
		/// </summary>
		public readonly List<QuestEventConfig> QuestEvents = new List<QuestEventConfig>();

	}
}
