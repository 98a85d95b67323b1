/*
 * Forwards a target selection to the local service, and only after it succeeds sends a
 * "SelectTarget" command with the same ids to the server. The ids are kept in fields between the
 * call and the callback, and the handlers are attached for each call and removed on either
 * outcome.
 */
using BravoNor.Core;
using BravoNor.Core.Services;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Multiplayer.Networking;

namespace BravoNor.Multiplayer.Networking
{
    public class RemoteSelectTargetService : SelectTargetService
    {
        [Inject(PvpContextKey.MULTIPLAYER)]
        public SelectTargetService LocalSelectTargetService { private get; set; }

        [Inject]
        public PvPGameConnector GameConnector { private get; set; }

        [Inject]
        public ISerializationPlatform SerializationPlatform { private get; set; }

        /// <summary>
        /// These hold the arguments of the latest SelectTarget call. A second call before the local
        /// service answers overwrites them, so the sent command carries the newer values.
        /// </summary>
        private int PlayerId;
        private int TargetId;
        private int OrderInLane;

        public override void SelectTarget(int playerId, int targetId, int orderInLane)
		{
            PlayerId = playerId;
            TargetId = targetId;
            OrderInLane = orderInLane;
            // Handlers are attached before the local call so a synchronous result is caught. They
            // are removed in both outcomes, which keeps them from stacking across calls.
            LocalSelectTargetService.OnSuccess += HandleLocalServiceSuccess;
            LocalSelectTargetService.OnFailure += HandleLocalServiceFailure;
            LocalSelectTargetService.SelectTarget(playerId, targetId, orderInLane);
		}

        private void HandleLocalServiceSuccess()
        {
            UnsubscribeFromLocalService();
            // The envelope is built from the stored fields, because the success event carries no
            // arguments.
            var serializedEnvelope = SerializeEnvelope(PlayerId, TargetId, OrderInLane);
            GameConnector.Send("SelectTarget", serializedEnvelope);
            DispatchSuccessDelegate();
        }

        private void HandleLocalServiceFailure(ServiceFailure failureReason)
        {
            UnsubscribeFromLocalService();
            DispatchFailureDelegate(failureReason);
        }

        private void UnsubscribeFromLocalService()
        {
            LocalSelectTargetService.OnSuccess -= HandleLocalServiceSuccess;
            LocalSelectTargetService.OnFailure -= HandleLocalServiceFailure;
        }

        private byte[] SerializeEnvelope(int playerId, int targetId, int orderInLane)
        {
            var dto = new SelectTargetCommandDto() { PlayerEntityId = playerId, OrderInLane = orderInLane, TargetId = targetId };
            return SerializationPlatform.Serialize(dto);
        }
    }
}
