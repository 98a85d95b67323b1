/*
 * Applies a forced end of turn locally through the ForceEndTurnService bound under
 * PvpContextKey.Main. Only on success does it send a ForceEndTurnCommandDto holding the play's
 * player id to the server as "ForceEndTurn", and then dispatch success. A local failure is
 * dispatched unchanged without sending.
 */
using System;

namespace BravoNor.Multiplayer.Networking
{
    using Core;
    using Core.Services;
    using Core.Utilities;
    using Engine;
    using Engine.Dtos;
    
    public class RemoteForceEndTurnService : ForceEndTurnService
    {
        [Inject(PvpContextKey.Main)]
        public ForceEndTurnService LocalService { private get; set; }
        
        /// <summary>
        /// The subscription is injected, so one subscription object serves every ForceEndTurn call
        /// on this instance.
        /// </summary>
        [Inject] public ServiceSubscription ServiceSubscription { private get; set; }
        [Inject] public ISerializationPlatform Serializer { private get; set; }
        [Inject] public PvPGameConnector GameConnector { private get; set; }
        
        public override void ForceEndTurn(Play play)
        {
            Action originalAction = () => HandleServiceSuccess(play);
            ServiceSubscription.Subscribe(LocalService, originalAction, HandleServiceFailure);
            LocalService.ForceEndTurn(play);
        }

        private void HandleServiceFailure(ServiceFailure serviceFailure)
        {
            DispatchFailureDelegate(serviceFailure);
        }

        private void HandleServiceSuccess(Play play)
        {
            SendPlayToServer(play);
            DispatchSuccessDelegate();
        }

        private void SendPlayToServer(Play play)
        {
            // Only the play's player id goes to the server.
            var dto = new ForceEndTurnCommandDto { PlayerEntityId = play.PlayerId };
            var serializedDto = Serializer.Serialize(dto);
            GameConnector.Send("ForceEndTurn", serializedDto);
        }
    }
}
