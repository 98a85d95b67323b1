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
		/// True until the player has been shown the team builder's unlock (the TeamBuilder tag).
		/// </summary>
		public bool IsTeamBuildingUnlocking()
		{
			return IsTeamBuildingUnlocked() && UserService.GetTagValue(UserTag.TeamBuilder) == 0;
		}
	}
}
