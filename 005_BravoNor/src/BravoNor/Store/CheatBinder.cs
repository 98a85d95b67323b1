/*
 * Registers the debug menu's pieces in a StrangeIoC context. Injection bindings come first, then
 * the command chain behind the debug-entry request, and then the mediator for the menu component.
 * Bind is the single entry point and reads all three binders from the given context.
 */
using BravoNor.Cheats.Automation;
using BravoNor.Common;
using BravoNor.Game;
using BravoNor.Identity;
using BravoNor.LocalDataStore;
using BravoNor.Progression;
using BravoNor.PVP;
using BravoNor.Purchasing;
using BravoNor.Application;
using BravoNor.Quests;
using BravoNor.UI;
using BravoNor.Utilities;
using strange.extensions.context.impl;

namespace BravoNor.Store
{
    public static class CheatBinder
    {
        public static void Bind(MVCSContext context)
        {
            BindInjections(context.injectionBinder);
            BindCommands(context.commandBinder);
            BindMediators(context.mediationBinder);
        }

        private static void BindInjections(strange.extensions.injector.api.IInjectionBinder injectionBinder)
        {
            // These three signals are singletons shared across contexts, so a dispatch in one
            // context reaches listeners bound in another.
            injectionBinder.Bind<RequestDebugEntriesSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<DebugEntryHasChangedSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<AddDebugEntriesSignal>().ToSingleton().CrossContext();

            // The eleven builders are singletons local to this context, so every command that
            // injects one gets the same instance.
            injectionBinder.Bind<UserDebugEntrySetBuilder>().ToSingleton();
            injectionBinder.Bind<PveMenuDebugEntrySetBuilder>().ToSingleton();
            injectionBinder.Bind<PerformanceDebugEntrySetBuilder>().ToSingleton();
            injectionBinder.Bind<QuestDebugEntrySetBuilder>().ToSingleton();
            injectionBinder.Bind<LoggingDebugEntrySetBuilder>().ToSingleton();
            injectionBinder.Bind<FacebookDebugEntrySetBuilder>().ToSingleton();
            injectionBinder.Bind<IdentityDebugEntrySetBuilder>().ToSingleton();
            injectionBinder.Bind<AssetBundleDebugEntrySetBuilder>().ToSingleton();
            injectionBinder.Bind<DraperDebugEntrySetBuilder>().ToSingleton();
            injectionBinder.Bind<MetagameDebugEntrySetBuilder>().ToSingleton();
            injectionBinder.Bind<PurchasingDebugEntrySetBuilder>().ToSingleton();
        }

        private static void BindCommands(strange.extensions.command.api.ICommandBinder commandBinder)
        {
            // Each RequestDebugEntriesSignal dispatch runs all twelve scope commands bound here.
            commandBinder.Bind<RequestDebugEntriesSignal>()
                .To<UserDebugScopeCommand>()
                .To<PveMenuDebugScopeCommand>()
                .To<PerformanceDebugScopeCommand>()
                .To<PvpDebugScopeCommand>()
                .To<MetagameDebugScopeCommand>()
                .To<DraperDebugScopeCommand>()
                .To<PurchasingDebugScopeCommand>()
                .To<QuestDebugScopeCommand>()
                .To<LoggingDebugScopeCommand>()
                .To<FacebookDebugScopeCommand>()
                .To<IdentityDebugScopeCommand>()
                .To<AssetBundleDebugScopeCommand>();
        }

        private static void BindMediators(strange.extensions.mediation.api.IMediationBinder mediationBinder)
        {
            // Every DebugMenuComponent view registered with the context gets a DebugMenuMediator
            // created for it.
            mediationBinder.Bind<DebugMenuComponent>().To<DebugMenuMediator>();
        }
    }
}
