using strange.extensions.command.impl;

namespace IxlaRia
{
	/// <summary>
	/// Only Show is supported: it shows the list of conflicting profiles again. Hide and Toggle
	/// log an error.
	/// </summary>
	public class IdentityPersonaConflictResolverSetVisibilityCommand : Command
	{
		[Inject]
		public IdentityReconciliationController Controller { get; set; }

		[Inject]
		public SocialViewVisibilityParams Params { get; set; }

		public override void Execute()
		{
			switch (Params.Action)
			{
				case SocialViewLayerAction.Show:
					Controller.GoBackToIdentityReconciliationScreen();
					break;
				default:
					IxlaRiaLog.LogError("IdentityPersonaConflictResolverSetVisibility: " + Params.Action + " Unsupported");
					break;
			}
		}
	}
}
