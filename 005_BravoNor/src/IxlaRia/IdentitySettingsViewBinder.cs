/*
 * Registers the identity settings screens: both settings views get their mediators, and each
 * dispatch of IdentitySettingsSetVisibilitySignal runs IdentitySettingsSetVisibilityCommand.
 */
using strange.extensions.command.api;
using strange.extensions.mediation.api;

namespace IxlaRia
{
	public class IdentitySettingsViewBinder : BinderHelper
	{
		public override void BindMediators(IMediationBinder mediationBinder)
		{
			mediationBinder.Bind<IdentitySettingsEntryView>().To<IdentitySettingsEntryMediator>();
            mediationBinder.Bind<IdentitySettingsMenuView>().To<IdentitySettingsMenuMediator>();

		}

		public override void BindCommands(ICommandBinder commandBinder)
		{
            commandBinder.Bind<IdentitySettingsSetVisibilitySignal>().To<IdentitySettingsSetVisibilityCommand>();
        }
	}
}
