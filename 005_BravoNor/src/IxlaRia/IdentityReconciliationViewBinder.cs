/*
 * Registers the reconciliation screens with the StrangeIoC binders. Each of the three game views
 * gets its mediator, and every dispatch of the conflict-resolver visibility signal runs its
 * command.
 */
using strange.extensions.command.api;
using strange.extensions.mediation.api;

namespace IxlaRia
{
	public class IdentityReconciliationViewBinder : BinderHelper
	{
		public override void BindMediators(IMediationBinder mediationBinder)
		{
			mediationBinder.Bind<GameIdentityReconciliationEntryView>().To<GameIdentityReconciliationEntryMediator>();
			mediationBinder.Bind<GameIdentityReconciliationMenuView>().To<GameIdentityReconciliationMenuMediator>();
			mediationBinder.Bind<GameIdentityReconciliationConfirmationMenuView>().To<GameIdentityReconciliationConfirmationMenuMediator>();
		}
		public override void BindCommands(ICommandBinder commandBinder)
		{
			commandBinder.Bind<IdentityPersonaConflictResolverSetVisibilitySignal>().To<IdentityPersonaConflictResolverSetVisibilityCommand>();
		}
	}
}
