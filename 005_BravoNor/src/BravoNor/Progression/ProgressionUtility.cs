using System.Collections.Generic;
using BravoNor.Engine.Data;
using BravoNor.Game;
using BravoNor.Identity;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace BravoNor.Progression
{
	/// <summary>
	/// What the player's progress has opened up, and the progressions of PvE battles
	/// (Resources/Data/Progressions.json: each progression's name with its nodes in order).
	/// </summary>
	public class ProgressionUtility
	{
		private const string PROGRESSIONS_PATH = "Data/Progressions";

		[Inject]
		public UserService UserService { private get; set; }

		[Inject]
		public GameConfig GameConfig { private get; set; }

		private JObject Progressions;

		/// <summary>
		/// Team building is open to every player who reaches hero select from the landing screen.
		/// </summary>
		public bool IsTeamBuildingUnlocked()
		{
			return true;
		}

		/// <summary>
		/// This build has no first-time tutorial (no campaign), so every player is past it.
		/// </summary>
		public PlantFtueProgress GetPlantFtueProgress()
		{
			return PlantFtueProgress.Complete;
		}

		/// <summary>
		/// Every progression's nodes, the progressions in the data's order.
		/// </summary>
		public List<ProgressionNode> GetAllProgressionNodes()
		{
			var nodes = new List<ProgressionNode>();
			foreach (JProperty progression in LoadProgressions().Properties())
			{
				nodes.AddRange(GetProgressionNodesForProgressionName(progression.Name));
			}
			return nodes;
		}

		public bool HasCompletedPlantFtue()
		{
			return GetPlantFtueProgress() == PlantFtueProgress.Complete;
		}

		/// <summary>
		/// True until the player has been shown the team builder's unlock (the TeamBuilder tag).
		/// </summary>
		public bool IsTeamBuildingUnlocking()
		{
			return IsTeamBuildingUnlocked() && UserService.GetTagValue(UserTag.TeamBuilder) == 0;
		}

		/// <summary>
		/// The first-time tutorial's battles are over for every player (GetPlantFtueProgress).
		/// </summary>
		public bool InFtueProgression()
		{
			return !HasCompletedPlantFtue();
		}

		public bool HasAccessToLandingScreen()
		{
			return HasCompletedPlantFtue();
		}

		/// <summary>
		/// The nodes of the named progression in order; none for a progression not in the data.
		/// </summary>
		public List<ProgressionNode> GetProgressionNodesForProgressionName(string progressionName)
		{
			var nodes = new List<ProgressionNode>();
			JToken nodeIds = progressionName != null ? LoadProgressions()[progressionName] : null;
			if (nodeIds != null)
			{
				foreach (JToken nodeId in nodeIds)
				{
					nodes.Add(new ProgressionNode { NodeId = (string)nodeId, NodeIndex = nodes.Count, ProgressionName = progressionName, ProgressionId = progressionName });
				}
			}
			return nodes;
		}

		private JObject LoadProgressions()
		{
			if (Progressions == null)
			{
				Progressions = JObject.Parse(Resources.Load<TextAsset>(PROGRESSIONS_PATH).text);
			}
			return Progressions;
		}

		/// <summary>
		/// The node after GameConfig's in its progression; null when it is the last or in none.
		/// </summary>
		public ProgressionNode GetNextBattleInCurrentProgression()
		{
			List<ProgressionNode> nodes = GetProgressionNodesForProgressionName(GameConfig.ProgressionNode.ProgressionName);
			int next = GameConfig.ProgressionNode.NodeIndex + 1;
			return next > 0 && next < nodes.Count ? nodes[next] : null;
		}

		public bool HasNextBattleInCurrentProgression()
		{
			return GetNextBattleInCurrentProgression() != null;
		}
	}
}
