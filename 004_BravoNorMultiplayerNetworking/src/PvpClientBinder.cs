/*
 * Registers the PvP networking types with the injector. BindDependencies binds helpers, posters
 * and the executables that handle each incoming message type. BindServices binds each game service
 * interface to its remote implementation. Types bound with ToSingleton share one instance across
 * the whole context, while the plain To bindings give each injection its own instance.
 */
using BravoNor.Core;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using strange.extensions.injector.api;

namespace BravoNor.Multiplayer.Networking
{
    public class PvpClientBinder
    {
        public static void BindDependencies(IInjector injector)
        {
            // One shared PlayIdProvider keeps play ids unique across the game connectors, which
            // are created fresh for each injection.
            injector.binder.Bind<PlayIdProvider>().ToSingleton();
            injector.binder.Bind<PlayIdTracker>().ToSingleton();
            injector.binder.Bind<ServiceSubscription>().To<ServiceSubscription>();

            injector.binder.Bind<PvpPlaySerializationUtil>().ToSingleton();
            injector.binder.Bind<PvpGameInitializer>().To<PvpGameInitializer>();
            injector.binder.Bind<PvPGameConnector>().To<PvPGameConnectorImpl>();
            injector.binder.Bind<PvpPlayPoster>().ToSingleton();
            // With a single poller, its current request handle, which StopPolling and IsFailing
            // use, is shared by every user.
            injector.binder.Bind<PvpMessagePoller>().ToSingleton();
            injector.binder.Bind<PvpGameMessageFactory>().ToSingleton();

            // Each executable gets a new instance per injection, so the Data set for one message
            // does not carry over into another.
            injector.binder.Bind<PvpEndTurnExecutable>().To<PvpEndTurnExecutable>();
            injector.binder.Bind<PvpPlayExecutable>().To<PvpPlayExecutable>();
            injector.binder.Bind<PvpSelectTargetExecutable>().To<PvpSelectTargetExecutable>();
            injector.binder.Bind<PvpEndSuperblockExecutable>().To<PvpEndSuperblockExecutable>();
            injector.binder.Bind<PvpPlaySuperblockCardExecutable>().To<PvpPlaySuperblockCardExecutable>();
            injector.binder.Bind<PvpEndMulliganExecutable>().To<PvpEndMulliganExecutable>();
            injector.binder.Bind<PvpMulliganExecutable>().To<PvpMulliganExecutable>();
            injector.binder.Bind<PvpPlayResponseExecutable>().To<PvpPlayResponseExecutable>();
            injector.binder.Bind<PvpMessagesExecutable>().To<PvpMessagesExecutable>();
            injector.binder.Bind<PvpConcedeExecutable>().To<PvpConcedeExecutable>();
            injector.binder.Bind<PvpForceEndTurnExecutable>().To<PvpForceEndTurnExecutable>();
        }

        public static void BindServices(IInjector injector)
        {
            // These unnamed bindings are the remote services; the executables instead inject the
            // bindings keyed PvpContextKey.LOCAL.
            injector.binder.Bind<StartGameService>().To<RemoteStartGameService>().ToSingleton();
            injector.binder.Bind<PlayCardService>().To<RemotePlayCardService>().ToSingleton();
            injector.binder.Bind<EndTurnService>().To<RemoteEndTurnService>().ToSingleton();
            injector.binder.Bind<SelectTargetService>().To<RemoteSelectTargetService>().ToSingleton();
            injector.binder.Bind<EndSuperblockService>().To<RemoteEndSuperblockService>().ToSingleton();
            injector.binder.Bind<PlaySuperblockCardService>().To<RemotePlaySuperblockCardService>().ToSingleton();
            injector.binder.Bind<EndMulliganService>().To<RemoteEndMulliganService>().ToSingleton();
            injector.binder.Bind<MulliganService>().To<RemoteMulliganService>().ToSingleton();
            injector.binder.Bind<ConcedeService>().To<RemoteConcedeService>().ToSingleton();
            injector.binder.Bind<ForceEndTurnService>().To<RemoteForceEndTurnService>().ToSingleton();
        }
    }
}
