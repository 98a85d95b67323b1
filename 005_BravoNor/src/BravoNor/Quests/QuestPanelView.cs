using System.Collections.Generic;
using BravoNor.Engine;
using TMPro;
using UnityEngine;

namespace BravoNor.Quests
{
	/// <summary>
	/// A quest's panel: its title, description, progress towards its goal and reward, and the
	/// icon of each reward level.
	/// </summary>
	public class QuestPanelView : MonoBehaviour
	{
		public List<Sprite> RewardLevelIcons = new List<Sprite>();
		public TextMeshProUGUI TitleText;
		public TextMeshProUGUI DescriptionText;
		public TextMeshProUGUI ProgressText;
		public TextMeshProUGUI RewardText;

		/// <summary>
		/// Progress past the goal shows as the goal.
		/// </summary>
		public void PopulateData(string title, string description, int rewardTier, FactionType relevantFactions, int reward, int progress, int goal, bool isNewQuest)
		{
			TitleText.text = title;
			DescriptionText.text = description;
			ProgressText.text = Mathf.Min(progress, goal) + "/" + goal;
			RewardText.text = reward.ToString();
		}
	}
}
