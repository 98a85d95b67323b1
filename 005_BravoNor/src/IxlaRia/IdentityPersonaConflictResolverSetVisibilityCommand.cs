using strange.extensions.command.impl;

namespace IxlaRia
{
	/// <summary>
	/// Only Show is supported: while personas are in conflict it shows the list of them again.
	/// Hide and Toggle log an error.
	/// </summary>
	public class IdentityPersonaConflictResolverSetVisibilityCommand : Command
	{
		[Inject]
		public IdentityReconciliationController Controller { get; set; }

		[Inject]
		public SocialViewVisibilityParams Params { get; set; }

		[Inject]
		public IxlaRiaWrapper IxlaRiaWrapper { get; set; }

		public override void Execute()
		{
			switch (Params.Action)
			{
				case SocialViewLayerAction.Show:
					if (IxlaRiaWrapper.HasConflictedIds)
					{
						Controller.GoBackToIdentityReconciliationScreen();
					}
					break;
				default:
					IxlaRiaLog.LogError("IdentityPersonaConflictResolverSetVisibility: " + Params.Action + " Unsupported");
					break;
			}
		}
	}
}
