/*
 * Applies the server's game-init reply. First the two Base64 payloads are checked. Then the entity
 * model is deserialized into the injected EntityModel, every entity is given the InstanceManager,
 * the local and opponent player entity ids are looked up for GameModel, and the RNG is reset from
 * the received seed data. A reply that lacks either payload, or any exception while applying it,
 * is reported as UNEXPECTED_SERVER_RESPONSE with a DataFormation error dto. Otherwise
 * HandleGameInitialized is raised.
 */
using System;
using System.Collections.Generic;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Utilities;

namespace BravoNor.Multiplayer.Networking
{
    public class PvpInitResponseExecutable : JsonExecutable, IExecutable
    {
        [Inject]
        public GameStateUpdateHandler GameStateUpdateHandler { private get; set; }
        [Inject]
        public MtRandom Rng { private get; set; }

        [Inject]
        public ISerializationPlatform SerializationPlatform { private get; set; }
        [Inject]
        public EntityModel EntityModel { private get; set; }
        [Inject]
        public PvpModel PvpModel { private get; set; }
        [Inject]
        public PlayerEntityFinder PlayerEntityFinder { private get; set; }
        [Inject]
        public GameModel GameModel { private get; set; }
        [Inject]
        public InstanceManager Instances { private get; set; }

        public Dictionary<string, object> Data { get; set; }

        public void Execute()
        {
            var response = CreateResponseData();
            if (response.IsValid())
            {
                InitializeGame(response);
            }
            else
            {
                var error = new GameError(GameErrorCode.UNEXPECTED_SERVER_RESPONSE);
                var serverErrorDto = BuildServerErrorDto();

                GameStateUpdateHandler.HandleGameInitializationError(error, serverErrorDto);
            }
        }

        /// <summary>
        /// The same dto is built for a missing payload and for a failed decode, so the handler
        /// cannot tell the two cases apart.
        /// </summary>
        private static ServerErrorResponseDto BuildServerErrorDto()
        {
            return new ServerErrorResponseDto
            {
                ErrorDetail = "Recieved data but could not initialize.",
                ErrorCode = ServerErrorResponseDto.ErrorCodes.DataFormation
            };
        }

        GameInitResponse CreateResponseData()
        {
            GameInitResponse response = new GameInitResponse();
            response.SetData(Data);
            return response;
        }

        void InitializeGame(GameInitResponse response)
        {
            // The whole sequence sits in one try, so bad Base64 (a FormatException) or a failed
            // lookup ends in the error report, and HandleGameInitialized is not raised.
            try
            {
                // The entity model goes first because SetGameModelData looks up player entities
                // that exist only once it is loaded.
                SetEntityModel(response);
                SetRngSeedData(response);
                GameStateUpdateHandler.HandleGameInitialized();
            }
            catch (Exception)
            {
                var error = new GameError(GameErrorCode.UNEXPECTED_SERVER_RESPONSE);
                var responseDto = BuildServerErrorDto();
                GameStateUpdateHandler.HandleGameInitializationError(error, responseDto);
            }
        }

        void SetEntityModel(GameInitResponse response)
        {
            var bytes = Convert.FromBase64String(response.SerializedEntityModel);
            // The return value is not used; the result is read back through the injected
            // EntityModel.
            SerializationPlatform.Deserialize(bytes, EntityModel);

            SetInstanceManagerOnAllTheEntities();
            SetGameModelData();
        }

        void SetRngSeedData(GameInitResponse response)
        {
            var bytes = Convert.FromBase64String(response.SerializedRngSeedData);
            var rngSeedData = SerializationPlatform.Deserialize(bytes, new RngSeedData());
            // Both the seed and the count of calls already made are passed, so the generator
            // resumes at that point of the sequence rather than at its start.
            Rng.SetFromSeedAndCallCount(rngSeedData.Seed, rngSeedData.Calls);
        }

        void SetInstanceManagerOnAllTheEntities()
        {
            foreach (var entity in EntityModel.GetAllEntities())
            {
                entity.SetInstanceManager(Instances);
            }
        }

        void SetGameModelData()
        {
            // Selection data holds string player ids; the finder turns each one into that player's
            // entity id in the newly loaded model.
            var playerStringId = PvpModel.PlayerSelectionData.PlayerId;
            var opponentStringId = PvpModel.OpponentSelectionData.PlayerId;

            GameModel.LocalPlayerId = PlayerEntityFinder.FindPlayerEntityIdByStringId(playerStringId);
            GameModel.OpponentPlayerId = PlayerEntityFinder.FindPlayerEntityIdByStringId(opponentStringId);
        }
    }
}
