/*
 * Ends a turn locally. Once the local EndTurnService succeeds, it sends an EndTurnCommandDto to
 * the server as "EndTurn" and dispatches success; a local failure is dispatched without sending.
 * It subscribes to the local service's events directly and removes both handlers as soon as either
 * fires, so each EndTurn call is answered once.
 */
namespace BravoNor.Multiplayer.Networking
{
    using Core;
    using Core.Services;
    using Engine;
    using Engine.Dtos;

    public class RemoteEndTurnService : EndTurnService
    {
        [Inject(PvpContextKey.Main)]
        public EndTurnService LocalEndTurnService { private get; set; }
        [Inject] public PvPGameConnector GameConnector { private get; set; }
        [Inject] public ISerializationPlatform SerializationPlatform { private get; set; }

        /// <summary>
        /// Holds the player id between EndTurn and the success handler, which takes no arguments. A
        /// second EndTurn before the first resolves overwrites it.
        /// </summary>
        private int CachedPlayerId;

        public override void EndTurn(int playerId)
        {
            CachedPlayerId = playerId;
            LocalEndTurnService.OnSuccess += HandleLocalServiceSuccess;
            LocalEndTurnService.OnFailure += HandleLocalServiceFailure;
            LocalEndTurnService.EndTurn(playerId);
        }

        private void HandleLocalServiceSuccess()
        {
            UnsubscribeFromLocalService();

            // The server is told before the success is dispatched, so a move made by a success
            // listener follows this one.
            var envelope = SerializeEnvelope();
            GameConnector.Send("EndTurn", envelope);
            DispatchSuccessDelegate();
        }

        private void HandleLocalServiceFailure(ServiceFailure failureReason)
        {
            UnsubscribeFromLocalService();
            DispatchFailureDelegate(failureReason);
        }

        private void UnsubscribeFromLocalService()
        {
            LocalEndTurnService.OnSuccess -= HandleLocalServiceSuccess;
            LocalEndTurnService.OnFailure -= HandleLocalServiceFailure;
        }

        private byte[] SerializeEnvelope()
        {
            var dto = new EndTurnCommandDto { PlayerEntityId = CachedPlayerId };
            return SerializationPlatform.Serialize(dto);
        }
    }
}
