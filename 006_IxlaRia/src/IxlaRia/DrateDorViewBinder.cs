/*
 * Registers the injection, mediation and command bindings for the two screens. Each controller
 * interface maps to a single shared implementation, each view type gets its mediator, and three
 * signals are tied to commands. ShowDrateDorCreatedViewSignal and its command are declared
 * alongside the bindings.
 */
using strange.extensions.context.api;
using UnityEngine;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.impl;
using strange.extensions.injector;
using strange.extensions.injector.api;
using strange.extensions.mediation.api;
using strange.extensions.signal.impl;
using UnityEngine.UI;

namespace IxlaRia
{
    // Generic signals and commands
    public class ShowDrateDorCreatedViewSignal : Signal
    {
    }

    /// <summary>
    /// Runs when ShowDrateDorCreatedViewSignal is dispatched; the command does no work of its own
    /// and hands off to the injected registration-success controller.
    /// </summary>
    public class ShowDrateDorCreatedViewCommand : Command
    {
        [Inject]
        public IDrateDorRegistrationSuccessfulController DrateDorRegistrationSuccessfulController { private get; set; }

        /// <summary>
        /// Runs synchronously and never calls Retain, so the command is finished once Execute
        /// returns.
        /// </summary>
        override public 

        void Execute()
        {
            DrateDorRegistrationSuccessfulController.LoadAndShowAccountCreatedView();
        }
    }

    // Bindings

    public class DrateDorViewBinder : BinderHelper
    {
        public override void BindInjections(IInjectionBinder injectionBinder)
        {
            // ToSingleton makes every injection of IDrateDorLoginController, including the one
            // into DrateDorLoginMediator, receive the same instance.
            injectionBinder.Bind<IDrateDorLoginController>().To<IxlaRiaDrateDorLoginViewController>().ToSingleton();
            // The same singleton instance reaches both DrateDorSuccessfullyCreatedMediator and
            // ShowDrateDorCreatedViewCommand.
            injectionBinder.Bind<IDrateDorRegistrationSuccessfulController>().To<IxlaRiaDrateDorSuccessfullyCreatedViewController>().ToSingleton();
        }

        public override void BindMediators(IMediationBinder mediationBinder)
        {
            mediationBinder.BindView<DrateDorLoginView>().ToMediator<DrateDorLoginMediator>();
            mediationBinder.BindView<DrateDorSuccessfullyCreatedView>().ToMediator<DrateDorSuccessfullyCreatedMediator>();
        }

        public override void BindCommands(ICommandBinder commandBinder)
        {
            // Each dispatch of a bound signal creates a fresh command instance and runs its
            // Execute.
            commandBinder.Bind<OpenDrateDorLoginViewSignal>().To<OpenDrateDorLoginViewCommand>();
            commandBinder.Bind<ShowDrateDorCreatedViewSignal>().To<ShowDrateDorCreatedViewCommand>();
            commandBinder.Bind<CheatCloseRegistrationSuccessViewSignal>().To<CheatCloseRegistrationSuccessViewCommand>();
        }
    }
}
