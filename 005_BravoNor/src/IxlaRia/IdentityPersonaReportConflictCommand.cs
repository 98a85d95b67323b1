using strange.extensions.command.impl;

namespace IxlaRia
{
	/// <summary>
	/// Nimble reported personas in conflict: the game hears of it and the player picks the one to
	/// keep.
	/// </summary>
	public class IdentityPersonaReportConflictCommand : Command
	{
		[Inject]
		public PersonaConflictResolverWrapper Resolver { get; set; }

		[Inject]
		public IdentityReconciliationController Controller { get; set; }

		[Inject]
		public SocialIdentityConflictStatusChangedSignal SocialIdentityConflictStatusChangedSignal { get; set; }

		public override void Execute()
		{
			IxlaRiaLog.Log("Identity conflict between " + string.Join(", ", Resolver.GetConflictedPersonaIds()));
			SocialIdentityConflictStatusChangedSignal.Dispatch(true);
			Controller.InitiateIdentityReconciliationFlow(Resolver.GetConflictedPersonaIds());
		}
	}
}
