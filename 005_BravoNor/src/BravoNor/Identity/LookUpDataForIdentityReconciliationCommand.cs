using System;
using BravoNor.Application;
using BravoNor.Social;
using IxlaRia;

namespace BravoNor.Identity
{
	/// <summary>
	/// Answers what the device knows of each conflicting persona: the one playing now last played
	/// now; of the others, and of cards collected, the device knows nothing (empty).
	/// </summary>
	public class LookUpDataForIdentityReconciliationCommand : HeroesCommand
	{
		[Inject]
		public SocialService SocialService { private get; set; }

		[Inject]
		public OnLookUpDataForIdentityReconciliationCompletedSignal OnLookUpDataForIdentityReconciliationCompletedSignal { private get; set; }

		public override void Execute()
		{
			IdentityDataSet set = new IdentityDataSet();
			string now = DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString();
			foreach (string personaId in SocialService.GetConflictedPersonaIDs())
			{
				set.DataSet.Add(new IdentityDataSetEntry
				{
					Index = set.DataSet.Count,
					PersonaID = personaId,
					LastPlayed = personaId == IxlaRiaUser.StaticPersonaID ? now : string.Empty,
					CardsCollected = string.Empty
				});
			}
			OnLookUpDataForIdentityReconciliationCompletedSignal.Dispatch(set);
		}
	}
}
