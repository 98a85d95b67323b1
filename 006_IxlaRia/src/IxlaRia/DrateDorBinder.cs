/*
 * Registers this module's bindings with the StrangeIoC binders. Each command binding makes a
 * dispatch of the signal create the command, inject the signal's payload and run Execute, and the
 * code login, password login, registration, resend and completion flows all start this way. No
 * mediators are bound.
 */
namespace IxlaRia
{
    public class DrateDorBinder : BinderHelper
    {
        public override void BindInjections(strange.extensions.injector.api.IInjectionBinder injectionBinder)
        {
            // Singleton, so the login command that dispatches this signal and any listener share
            // one instance. No command is bound to it here.
            injectionBinder.Bind<LoginToDrateDorSuceededSignal>().ToSingleton();
        }

        public override void BindMediators(strange.extensions.mediation.api.IMediationBinder mediationBinder)
        {
        }

        public override void BindCommands(strange.extensions.command.api.ICommandBinder commandBinder)
        {
            //Account Commands
            commandBinder.Bind<LoginToDrateDorWithCodeSignal>().To<AuthorizeDrateDorUsingCodeCommand>();
            commandBinder.Bind<LoginToDrateDorWithPaswordSignal>().To<LoginToDrateDorCommand>();
            commandBinder.Bind<InitiateDrateDorRegistrationSignal>().To<InitiateDrateDorRegistrationCommand>();
            commandBinder.Bind<ResendDrateDorAuthorizeCodeSignal>().To<ResendDrateDorAuthorizeCodeCommand>();
            commandBinder.Bind<DrateDorRegistrationCompleteSignal>().To<DrateDorRegistrationCompleteCommand>();
            //Cheat commands
            commandBinder.Bind<CheatTestRegistrationResponseSignal>().To<CheatTestRegistrationResponseCommand>();
        }
    }
}
