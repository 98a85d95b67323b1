using System.Collections.Generic;
using BravoNor.Engine.Data;
using BravoNor.Identity;

namespace BravoNor.Progression
{
	/// <summary>
	/// What the player's progress has opened up.
	/// </summary>
	public class ProgressionUtility
	{
		[Inject]
		public UserService UserService { private get; set; }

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
		/// Every campaign node, in play order; this build has no campaign, so none.
		/// </summary>
		public List<ProgressionNode> GetAllProgressionNodes()
		{
			return new List<ProgressionNode>();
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
	}
}
