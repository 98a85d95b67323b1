/*
 * Turns a decoded JSON response into an executable chosen by its "ty" field. The constructor
 * builds a table from each PvpResponseType value to a creator. Create reads the type and looks it
 * up. For a known type it asks the injection binder for an instance of the mapped class and hands
 * it the whole response dictionary as Data. A missing type, an unknown type or a null dictionary
 * yields a NullExecutable, so callers can Execute the result without checks.
 */
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Utilities;
using strange.extensions.injector.api;

namespace BravoNor.Multiplayer.Networking
{
    public class HttpResponseCommandFactory
    {
        [Inject]
        public IInjectionBinder InstanceFactory { private get; set; }

        [Inject]
        public ChannelLogger Logger { private get; set; }

        /// <summary>
        /// Creator signature stored in the table; each entry points at a closed
        /// CreateJsonExecutable&lt;T&gt;.
        /// </summary>
        private delegate IExecutable CreateExecutable(Dictionary<string, object> response);

        private Dictionary<string, CreateExecutable> _creationDelegates;

        /// <summary>
        /// The table is built here, before property injection. The creators read InstanceFactory
        /// only when invoked, so injection just has to finish before the first Create call.
        /// </summary>
        public HttpResponseCommandFactory()
        {
            BuildSupportedExecutableMapping();
        }

        public virtual IExecutable Create(Dictionary<string, object> response)
        {
            string responseType = GetReponseType(response);
            if (!ValidExecutable(responseType))
            {
                return new NullExecutable();
            }

            // Example: {"ty":"MatchReady", ...} picks MatchReadyResponseExecutable.
            // {"ty":"matchready"} returns NullExecutable, because keys compare case-sensitively.
            return _creationDelegates[responseType](response);
        }

        private bool ValidExecutable(string responseType)
        {
            return !string.IsNullOrEmpty(responseType) && _creationDelegates.ContainsKey(responseType);
        }

        private void BuildSupportedExecutableMapping()
        {
            // Every PvpResponseType constant has an entry. Two pairs share a class:
            // WaitingForMatch with RepollForMatch, and PlayCard with Play. A repeated key in this
            // initializer throws ArgumentException when the factory is constructed.
            _creationDelegates = new Dictionary<string, CreateExecutable>
            {
                {
                    PvpResponseType.WAITING_FOR_MATCH,
                    CreateJsonExecutable<WaitingForMatchResponseExecutable>
                },
                {
                    PvpResponseType.MATCH_READY,
                    CreateJsonExecutable<MatchReadyResponseExecutable>
                },
                {
                    PvpResponseType.GAME_INIT,
                    CreateJsonExecutable<PvpInitResponseExecutable>
                },
                {
                    PvpResponseType.END_TURN,
                    CreateJsonExecutable<PvpEndTurnExecutable>
                },
                {
                    PvpResponseType.PLAY_CARD,
                    CreateJsonExecutable<PvpPlayExecutable>
                },
                {
                    PvpResponseType.END_SUPERBLOCK,
                    CreateJsonExecutable<PvpEndSuperblockExecutable>
                },
                {
                    PvpResponseType.PLAY_SUPERBLOCK,
                    CreateJsonExecutable<PvpPlaySuperblockCardExecutable>
                },
                {
                    PvpResponseType.END_MULLIGAN,
                    CreateJsonExecutable<PvpEndMulliganExecutable>
                },
                {
                    PvpResponseType.MULLIGAN,
                    CreateJsonExecutable<PvpMulliganExecutable>
                },
                {
                    PvpResponseType.SELECT_TARGET,
                    CreateJsonExecutable<PvpSelectTargetExecutable>
                },
                {
                    PvpResponseType.PLAY_RESPONSE,
                    CreateJsonExecutable<PvpPlayResponseExecutable>
                },
                {
                    PvpResponseType.REPOLL_FOR_MATCH,
                    CreateJsonExecutable<WaitingForMatchResponseExecutable>
                },
                {
                    PvpResponseType.PVP_MESSAGES,
                    CreateJsonExecutable<PvpMessagesExecutable>
                },
                {
                    PvpResponseType.CONCEDE,
                    CreateJsonExecutable<PvpConcedeExecutable>
                },
                {
                    PvpResponseType.JOIN_MATCH,
                    CreateJsonExecutable<PvpImHereExecutable>
                },
                {
                    PvpResponseType.MATCH_FAILED,
                    CreateJsonExecutable<MatchFailedExecutable>
                },
                {
                    PvpResponseType.FORCE_END_TURN,
                    CreateJsonExecutable<PvpForceEndTurnExecutable>
                },
                {
                    PvpResponseType.PLAY,
                    CreateJsonExecutable<PvpPlayExecutable>
                },
                {
                    PvpResponseType.INVALID_DECK,
                    CreateJsonExecutable<InvalidDeckExecutable>
                }
            };
        }

        private static string GetReponseType(Dictionary<string, object> response)
        {
            // GetValue converts the value with ToString, so a non-string "ty" is matched by its
            // text form; a missing key gives null.
            return CreateJsonValueProvider(response).GetValue("ty");
        }

        private T CreateJsonExecutable<T>(Dictionary<string, object> response) where T : JsonExecutable
        {
            // Each call asks the binder for an instance. For types bound without ToSingleton this
            // is a new object, so Data from one response is not shared with another.
            var executable = InstanceFactory.GetInstance<T>();
            executable.Data = response;
            return executable;
        }

        private static JsonValueProvider CreateJsonValueProvider(Dictionary<string, object> response)
        {
            // A null response is swapped for an empty dictionary, so the lookup yields a null type
            // instead of throwing.
            if (response == null)
                response = new Dictionary<string, object>();

            return new JsonValueProvider(response);
        }
    }
}
