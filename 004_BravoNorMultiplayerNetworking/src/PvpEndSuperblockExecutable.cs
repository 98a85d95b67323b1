/*
 * Handles an end-superblock message: Data is deserialized into an EndSuperblockCommandDto, and
 * KeepCard is called on the LOCAL EndSuperblockService with its player entity id. Handlers are
 * attached straight to the service's OnSuccess and OnFailure events, and both are removed as soon
 * as either fires. A parse failure is logged and reported as MALFORMED_RESPONSE.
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
    public class PvpEndSuperblockExecutable : JsonExecutable, IExecutable
    {
        [Inject(PvpContextKey.LOCAL)]
        public EndSuperblockService EndSuperblockService { private get; set; }

        [Inject] public PvpPlaySerializationUtil PlaySerializer { private get; set; }
        [Inject] public GameStateUpdateHandler GameStateUpdateHandler { private get; set; }
        [Inject] public ChannelLogger Logger { private get; set; }
        public Dictionary<string, object> Data { get; set; }

        public void Execute()
        {
            var dto = ParseData();
            if (dto == null)
            {
                GameStateUpdateHandler.HandleFailure(ServiceFailure.MALFORMED_RESPONSE);
                return;
            }

            EndSuperblock(dto);
        }

        EndSuperblockCommandDto ParseData()
        {
            try
            {
                // Any deserialization exception is logged and turned into null for Execute to
                // report.
                var dto = (PlaySerializer.Deserialize<EndSuperblockCommandDto>(Data));
                return dto;
            }
            catch (Exception ex)
            {
                Logger.LogError("PVP", "Failure Parsing End Superblock: " + ex);
                return null;
            }
        }

        void EndSuperblock(EndSuperblockCommandDto dto)
        {
            // Attaching the handlers before KeepCard means a result raised during the call is
            // still caught.
            EndSuperblockService.OnSuccess += HandleServiceSucess;
            EndSuperblockService.OnFailure += HandleServiceFailure;
            EndSuperblockService.KeepCard(dto.PlayerEntityId);
        }

        private void HandleServiceFailure(ServiceFailure serviceFailure)
        {
            RemoveServiceHandlers();
            GameStateUpdateHandler.HandleFailure(ServiceFailure.MALFORMED_RESPONSE);
        }

        private void HandleServiceSucess()
        {
            RemoveServiceHandlers();
            GameStateUpdateHandler.HandleGameStateUpdated();
        }

        /// <summary>
        /// Removing both handlers keeps this executable from reacting to later results of the same
        /// service, for example those from the next superblock message.
        /// </summary>
        void RemoveServiceHandlers()
        {
            EndSuperblockService.OnSuccess -= HandleServiceSucess;
            EndSuperblockService.OnFailure -= HandleServiceFailure;
        }
    }
}
