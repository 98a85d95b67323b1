/*
 * Handles an end-turn message: Data is deserialized into an EndTurnCommandDto, and EndTurn is run
 * for its player entity id on the LOCAL EndTurnService. Unlike the other command executables, a
 * parse failure is reported as UNKNOWN rather than MALFORMED_RESPONSE. The success and failure
 * handlers notify GameStateUpdateHandler first and then detach themselves from the service.
 */
using System;
using System.Collections.Generic;
using BravoNor.Core;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Utilities;

namespace BravoNor.Multiplayer.Networking
{
    public class PvpEndTurnExecutable : JsonExecutable, IExecutable
    {
        [Inject(PvpContextKey.LOCAL)]
        public EndTurnService EndTurnService { private get; set; }

        [Inject] public PvpPlaySerializationUtil PlaySerializer { private get; set; }
        [Inject] public GameStateUpdateHandler GameStateUpdateHandler { private get; set; }
        [Inject] public ChannelLogger Logger { private get; set; }
        public Dictionary<string, object> Data { get; set; }

        public void Execute()
        {
            EndTurnCommandDto endTurnDto = ParseData();
            if (endTurnDto != null)
            {
                EndTurn(endTurnDto.PlayerEntityId);
            }
            else
            {
                GameStateUpdateHandler.HandleFailure(ServiceFailure.UNKNOWN);
            }
        }

        void EndTurn(int playerId)
        {
            // The handlers go on before the call, so a result raised inside EndTurn is not missed.
            EndTurnService.OnSuccess += HandleEndTurnSuccess;
            EndTurnService.OnFailure += HandleEndTurnFailure;
            EndTurnService.EndTurn(playerId);
        }

        EndTurnCommandDto ParseData()
        {
            try
            {
                // Exceptions are logged with their full text and turned into null.
                return PlaySerializer.Deserialize<EndTurnCommandDto>(Data);
            }
            catch (Exception ex)
            {
                Logger.LogError("PVP", "Failed Parsing End Turn Response:\n" + ex);
                return null;
            }
        }

        private void HandleEndTurnFailure(ServiceFailure serviceFailure)
        {
            GameStateUpdateHandler.HandleFailure(serviceFailure);
            RemoveServiceHandlers();
        }

        private void HandleEndTurnSuccess()
        {
            GameStateUpdateHandler.HandleGameStateUpdated();
            RemoveServiceHandlers();
        }

        /// <summary>
        /// Detaching both handlers stops a later end turn on the same service from running them
        /// again.
        /// </summary>
        void RemoveServiceHandlers()
        {
            EndTurnService.OnSuccess -= HandleEndTurnSuccess;
            EndTurnService.OnFailure -= HandleEndTurnFailure;
        }
    }
}
