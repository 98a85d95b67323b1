using BravoNor.Core.Serialization;
using BravoNor.Core.Utilities;
using BravoNor.Engine.Data;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Utilities;
using BravoNor.Matchmaking;
using BravoNor.Multiplayer.Config;
using BravoNor.Multiplayer.Identity;
using ProtoBuf.Meta;
using strange.extensions.injector.api;

namespace BravoNor.Multiplayer.Networking
{
    /// <summary>
    /// Binds what the classes of the PvP binders inject: the server's URLs, the transport, JSON
    /// and protobuf serialization, the main-thread router, the match flow and the signed-in identity.
    /// The game's own state and local services come from the game's context.
    /// </summary>
    public class PvpImplementationBinder
    {
        public static void BindDependencies(IInjector injector, string serverBaseUrl)
        {
            var binder = injector.binder;
            binder.Bind<MultiplayerUrlFactory>().ToValue(new MultiplayerUrlFactory(serverBaseUrl));
            // The match's state is read by the battle's context too.
            binder.Bind<PvpModel>().ToSingleton().CrossContext();
            binder.Bind<PvpMatchMadeSignal>().ToSingleton();
            binder.Bind<BasicStateMachine<Cancelable>>().ToValue(CreateMatchmakingStateMachine());
            binder.Bind<IChallengeMatchmakingClient>().To<ChallengeMatchmakingClient>().ToSingleton();
            binder.Bind<SelectionDataDictionaryBuilder>().ToSingleton();
            binder.Bind<PlayerSelectionDataSerializer>().ToSingleton();
            binder.Bind<PlayBuilder>().ToSingleton();
            binder.Bind<GameStateUtils>().ToSingleton();
            // The PvP messages carry their protobuf contracts as attributes (BravoNor.Engine.Dtos).
            binder.Bind<ISerializationPlatform>().ToValue(new ModelSerializationPlatform(RuntimeTypeModel.Default));
            binder.Bind<JsonWrapper>().ToValue(JsonWrapper.GetInstance());
            binder.Bind<JsonClassDeserializationWrapper>().ToSingleton();
            binder.Bind<IActionRouter>().To<MainThreadActionRouter>().ToSingleton();
            binder.Bind<HttpFactory>().To<UnityHttpFactory>().ToSingleton();
            binder.Bind<CancelableDelayHandler>().To<RoutineDelayHandler>().ToSingleton();
            binder.Bind<ServerRequestErrorLogger>().To<ChannelServerRequestErrorLogger>().ToSingleton();
            binder.Bind<MatchmakingStateUpdateHandler>().Bind<GameStateUpdateHandler>().To<PvpFlowHandler>().ToSingleton();
            binder.Bind<AuthedIdentityProvider>().Bind<AuthTokenProvider>().To<SocialIdentityProvider>().ToSingleton();
            binder.Bind<BuildInfoProvider>().Bind<PlatformProvider>().Bind<AssetBundleInfoProvider>().To<ApplicationVersionInfo>().ToSingleton();
            binder.Bind<InvalidDeckExecutable>().To<InvalidDeckExecutable>();
            binder.Bind<DeckValidationFailCounter>().ToSingleton();
            binder.Bind<DeckValidationServerSyncResponseHolder>().ToSingleton();
        }

        /// <summary>
        /// The two states the matchmaking client moves between; neither holds a request to cancel.
        /// </summary>
        private static BasicStateMachine<Cancelable> CreateMatchmakingStateMachine()
        {
            var stateMachine = new BasicStateMachine<Cancelable>();
            stateMachine.Set(MatchmakingState.CANCELLABLE_STATE, NullCancelable.Instance);
            stateMachine.Set(MatchmakingState.UNCANCELLABLE_STATE, NullCancelable.Instance);
            return stateMachine;
        }
    }
}
