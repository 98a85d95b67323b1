/*
 * Registers the PVP networking types with the injector. Bindings without ToSingleton yield a new
 * object per injection. Each holder of a WebRequestProcessor therefore gets its own
 * JsonWebRequestProcessor with its own in-flight tracking. HttpResponseCommandFactory,
 * HttpResponseDelegateFactory and PvpMessageIdProvider are each shared.
 */
using strange.extensions.injector.api;

namespace BravoNor.Multiplayer.Networking
{
    public class PvpServerCommunicationBinder
    {
        public static void BindDependencies(IInjector injector)
        {
            injector.binder.Bind<WebRequestProcessor>().To<JsonWebRequestProcessor>();
            injector.binder.Bind<WebRequestFactory>().To<WebRequestFactory>();
            injector.binder.Bind<HttpResponseDelegateFactory>().ToSingleton();
            injector.binder.Bind<HttpResponseCommandFactory>().ToSingleton();
            // The executables bound here are created fresh on each request for an instance, so
            // each GetInstance call in the command factory yields a new one.
            injector.binder.Bind<MatchReadyResponseExecutable>().To<MatchReadyResponseExecutable>();
            injector.binder.Bind<WaitingForMatchResponseExecutable>().To<WaitingForMatchResponseExecutable>();
            injector.binder.Bind<PvpDataPoster>().To<PvpDataPoster>();
            injector.binder.Bind<StartMatchmakingPollingExecutable>().To<StartMatchmakingPollingExecutable>();
            injector.binder.Bind<PvpInitResponseExecutable>().To<PvpInitResponseExecutable>();
            injector.binder.Bind<PvpMessageIdProvider>().To<PvpMessageIdProvider>().ToSingleton();
            injector.binder.Bind<PvpImHereExecutable>().To<PvpImHereExecutable>();
            injector.binder.Bind<MatchFailedExecutable>().To<MatchFailedExecutable>();
        }
    }
}
