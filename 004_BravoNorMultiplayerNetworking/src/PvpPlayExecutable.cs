/*
 * Applies a card play received from the server to the local game. Data is decoded into a
 * PlayCardCommandDto, and its Play goes to the PlayCardService bound under PvpContextKey.Main.
 * This class adds its own handlers to the service's OnSuccess and OnFailure events and removes
 * both once either fires, so a later play on the same service does not call them again. A payload
 * that cannot be decoded is reported as ServerError.
 */
namespace BravoNor.Multiplayer.Networking
{
    using System;
    using System.Collections.Generic;
    using Core;
    using Core.Services;
    using Engine;
    using Engine.Dtos;

    public class PvpPlayExecutable : JsonExecutable
    {
        [Inject(PvpContextKey.Main)]
        public PlayCardService PlayCardService { private get; set; }
        [Inject] public PvpPlaySerializationUtil PlaySerializer { private get; set; }
        [Inject] public GameStateUpdateHandler GameStateUpdateHandler { private get; set; }
        [Inject] public ChannelLogger Logger { private get; set; }

        public Dictionary<string, object> Data { get; set; }

        public void Execute()
        {
            var dto = ParseData();
            if (dto != null)
            {
                PlayCard(dto);
            }
            else
            {
                GameStateUpdateHandler.HandleFailure(ServiceFailure.ServerError);
            }
        }

        private void PlayCard(PlayCardCommandDto dto)
        {
            // The handlers are attached before PlayCard, so a result raised inside that call still
            // reaches them.
            PlayCardService.OnSuccess += HandlePlayCardSuccess;
            PlayCardService.OnFailure += HandlePlayCardFailure;
            PlayCardService.PlayCard(dto.Play);
        }

        private PlayCardCommandDto ParseData()
        {
            try
            {
                // As shown, Deserialize returns the object it created, so null here comes only
                // from the catch.
                return PlaySerializer.Deserialize<PlayCardCommandDto>(Data);
            }
            catch (Exception e)
            {
                Logger.LogError(
                    "PVP",
                    $"Failed Parsing PlayCardCommand: \n{e}");
                return null;
            }
        }

        private void HandlePlayCardFailure(ServiceFailure serviceFailure)
        {
            GameStateUpdateHandler.HandleFailure(serviceFailure);
            RemoveServiceHandlers();
        }

        private void HandlePlayCardSuccess()
        {
            GameStateUpdateHandler.HandleGameStateUpdated();
            RemoveServiceHandlers();
        }

        private void RemoveServiceHandlers()
        {
            PlayCardService.OnSuccess -= HandlePlayCardSuccess;
            PlayCardService.OnFailure -= HandlePlayCardFailure;
        }
    }
}
