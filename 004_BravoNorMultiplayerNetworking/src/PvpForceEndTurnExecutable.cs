/*
 * Handles a forced end of turn sent by the server: Data is deserialized into a
 * ForceEndTurnCommandDto, a Play holding only its player entity id is built, and ForceEndTurn is
 * run on the LOCAL ForceEndTurnService. Results reach GameStateUpdateHandler through the injected
 * ServiceSubscription. A parse failure is reported as MALFORMED_RESPONSE.
 */
using System;
using System.Collections.Generic;
using BravoNor.Core;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Utilities;
using ServiceSubscription = BravoNor.Core.Utilities.ServiceSubscription;

namespace BravoNor.Multiplayer.Networking
{
    public class PvpForceEndTurnExecutable : JsonExecutable, IExecutable
    {
        public Dictionary<string, object> Data { get; set; }

        [Inject(PvpContextKey.LOCAL)]
        public ForceEndTurnService LocalService { private get; set; }

        [Inject] public ServiceSubscription ServiceSubscription { private get; set; }
        [Inject] public PvpPlaySerializationUtil PlaySerializer { private get; set; }
        [Inject] public GameStateUpdateHandler GameStateUpdateHandler { private get; set; }
        [Inject] public ChannelLogger Logger { private get; set; }

        public void Execute()
        {
            var dto = ParseData();
            if (dto != null)
            {
                SimulateLocally(dto);
            }
            else
            {
                GameStateUpdateHandler.HandleFailure(ServiceFailure.MALFORMED_RESPONSE);
            }
        }

        /// <summary>
        /// Only the command's PlayerEntityId is read; every other field of the Play keeps its
        /// default.
        /// </summary>
        void SimulateLocally(GameCommandDto dto)
        {
            // Subscribing before ForceEndTurn lets a result raised during that call reach the
            // handlers.
            ServiceSubscription.Subscribe(LocalService, HandleServiceSuccess, HandleServiceFailure);

            var play = new Play();
            play.PlayerId = dto.PlayerEntityId;
            LocalService.ForceEndTurn(play);
        }

        void HandleServiceSuccess()
        {
            GameStateUpdateHandler.HandleGameStateUpdated();
        }

        void HandleServiceFailure(ServiceFailure failure)
        {
            GameStateUpdateHandler.HandleFailure(failure);
        }

        ForceEndTurnCommandDto ParseData()
        {
            try
            {
                // Both the parsed command and any parse exception are logged at debug level, not
                // as errors.
                var dto = PlaySerializer.Deserialize<ForceEndTurnCommandDto>(Data);
                Logger.LogDebug("PVP", "Got ForceEndTurn From Server: " + dto);
                return dto;
            }
            catch (Exception e)
            {
                Logger.LogDebug("PVP", "ForceEndTurn parsing failure: " + e);
                return null;
            }
        }
    }
}
