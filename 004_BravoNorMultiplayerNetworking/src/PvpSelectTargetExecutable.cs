/*
 * Applies a target selection received from the server. Data is decoded into a
 * SelectTargetCommandDto, and its player entity id, target id and lane order are passed to the
 * SelectTargetService bound under PvpContextKey.Main. The handlers join the service's OnSuccess
 * and OnFailure events and are removed once either fires, so later selections on the same service
 * do not call them. A payload that cannot be decoded is reported as ServerError.
 */
using System;
using System.Collections.Generic;
using BravoNor.Core;
using BravoNor.Core.Services;

namespace BravoNor.Multiplayer.Networking
{
    using Engine;
    using Engine.Dtos;
    
    public class PvpSelectTargetExecutable : JsonExecutable
    {
        [Inject(PvpContextKey.Main)]
        public SelectTargetService SelectTargetService { private get; set; }
        [Inject] public PvpPlaySerializationUtil PlaySerializer { private get; set; }
        [Inject] public GameStateUpdateHandler GameStateUpdateHandler { private get; set; }
        [Inject] public ChannelLogger Logger { private get; set; }

        public Dictionary<string, object> Data { get; set; }

        public void Execute()
        {
            var dto = ParseData();
            if (dto != null)
            {
                // The handlers are attached before SelectTarget, so a result raised inside that
                // call still reaches them.
                SelectTargetService.OnSuccess += HandleSelectTargetSuccess;
                SelectTargetService.OnFailure += HandleSelectTargetFailure;
                SelectTargetService.SelectTarget(
                    dto.PlayerEntityId, dto.TargetId, dto.OrderInLane);
            }
            else
            {
                GameStateUpdateHandler.HandleFailure(ServiceFailure.ServerError);
            }
        }

        private SelectTargetCommandDto ParseData()
        {
            try
            {
                // A missing or malformed "p" entry makes Deserialize throw, and the catch turns
                // that into null.
                return PlaySerializer.Deserialize<SelectTargetCommandDto>(Data);
            }
            catch (Exception e)
            {
                Logger.LogError(
                    "PVP",
                    $"Failed Parsing Select Target Response:\n{e}");
                return null;
            }
        }

        private void HandleSelectTargetFailure(ServiceFailure serviceFailure)
        {
            GameStateUpdateHandler.HandleFailure(serviceFailure);
            RemoveServiceHandlers();
        }

        private void HandleSelectTargetSuccess()
        {
            GameStateUpdateHandler.HandleGameStateUpdated();
            RemoveServiceHandlers();
        }

        private void RemoveServiceHandlers()
        {
            SelectTargetService.OnSuccess -= HandleSelectTargetSuccess;
            SelectTargetService.OnFailure -= HandleSelectTargetFailure;
        }
    }
}
