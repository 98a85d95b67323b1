using strange.extensions.command.impl;

namespace IxlaRia
{
	/// <summary>
	/// Tells Nimble which persona to keep, then caches that persona.
	/// </summary>
	public class IdentityResolveConflictCommand : Command
	{
		[Inject]
		public string PersonaId { get; set; }

		[Inject]
		public IxlaRiaWrapper IxlaRiaWrapper { get; set; }

		public override void Execute()
		{
			IxlaRiaLog.Log("Identity conflict resolved with " + PersonaId);
			IxlaRiaWrapper.ResolveConflict(PersonaId);
		}
	}
}
