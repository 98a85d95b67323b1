/*
 * Applies a concede sent by the server to the local game. The response Data is deserialized into a
 * ConcedeCommandDto, and the named player is conceded through the local ConcedeService. A parse
 * failure reports MISSING_REQUIRED_INPUTS. Service success reports an updated game state, and
 * service failures are forwarded except ILLEGAL_PLAYER_ID.
 */
using BravoNor.Core;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Utilities;
using System;
using System.Collections.Generic;

namespace BravoNor.Multiplayer.Networking
{
    public class PvpConcedeExecutable : JsonExecutable, IExecutable
    {
        [Inject(PvpContextKey.UNITY)]
        public ConcedeService LocalConcedeService { private get; set; }

        [Inject]
        public ServiceSubscription ServiceSubscription { private get; set; }

        [Inject]
        public PvpPlaySerializationUtil PlaySerializer { private get; set; }

        [Inject]
        public GameStateUpdateHandler GameStateUpdateHandler { private get; set; }

        [Inject]
        public ChannelLogger Logger { private get; set; }

        public Dictionary<string, object> Data { get; set; }

        public void Execute()
        {
            ConcedeCommandDto dto = ParseData();

            // A null result from the serializer is treated the same as a parse exception.
            if (dto != null)
            {
                SimulateConcedeLocally(dto);
            }
            else
            {
                GameStateUpdateHandler.HandleFailure(ServiceFailure.MISSING_REQUIRED_INPUTS);
            }
        }

        private void SimulateConcedeLocally(GameCommandDto dto)
        {
            // Subscribing before calling Concede means callbacks fired during that call are
            // caught.
            ServiceSubscription.Subscribe(LocalConcedeService, HandleServiceSuccess, HandleServiceFailure);

            // Only the player id is copied from the DTO into the Play.
            var play = new Play()
            {
                PlayerId = dto.PlayerEntityId
            };

            LocalConcedeService.Concede(play);
        }

        private void HandleServiceSuccess()
        {
            GameStateUpdateHandler.HandleGameStateUpdated();
        }

        private void HandleServiceFailure(ServiceFailure failure)
        {
            if (failure != ServiceFailure.ILLEGAL_PLAYER_ID)
            {
                GameStateUpdateHandler.HandleFailure(failure);
            }
        }

        private ConcedeCommandDto ParseData()
        {
            try
            {
                return PlaySerializer.Deserialize<ConcedeCommandDto>(Data);
            }
            catch (Exception e)
            {
                // This is logged at debug level only; the caller reports the failure.
                Logger.LogDebug("PVP", $"Concede parsing failure: {e}");
                return null;
            }
        }
    }
}
