using System.Collections.Generic;
using BravoNor.Engine.Data;
using UnityEngine;

namespace BravoNor.Quests
{
	/// <summary>
	/// The quests a player is led through one after the other, each with the user tag that is set
	/// once it is completed.
	/// </summary>
	public class LinearQuestProgression
	{
		/// <summary>
		/// A quest of the progression: its data file (named after the quest) and its tag.
		/// </summary>
		public class LinearQuestMapping
		{
			public TextAsset Quest;
			public UserTag Tag;
		}

		public readonly List<LinearQuestMapping> Quests = new List<LinearQuestMapping>();
	}
}
