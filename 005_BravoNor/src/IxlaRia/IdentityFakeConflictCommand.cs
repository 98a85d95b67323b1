using strange.extensions.command.impl;

namespace IxlaRia
{
	/// <summary>
	/// Cheat: reports a made-up conflict between the player's persona and another, as Nimble
	/// reports a real one.
	/// </summary>
	public class IdentityFakeConflictCommand : Command
	{
		[Inject]
		public IdentityPersonaReportConflictSignal IdentityPersonaReportConflictSignal { get; set; }

		public override void Execute()
		{
			IdentityPersonaReportConflictSignal.Dispatch(new PersonaConflictResolverWrapper(new NimbleBridge_NexusPersonaConflictResolver()));
		}
	}
}
