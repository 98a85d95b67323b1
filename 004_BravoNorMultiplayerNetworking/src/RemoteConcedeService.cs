/*
 * Wraps the local concede service so a concede is applied locally first and sent to the server
 * only once it succeeds. On success, a ConcedeCommandDto with the play's player id is serialized
 * and sent as "Concede", and then success is dispatched. A local failure is dispatched with no
 * message to the server.
 */
using System;

namespace BravoNor.Multiplayer.Networking
{
    using Core.Services;
    using Core.Utilities;
    using Engine;
    using Engine.Dtos;
    
    public class RemoteConcedeService : ConcedeService
    {
        [Inject(PvpContextKey.Main)]
        public ConcedeService LocalConcedeService { private get; set; }
        
        [Inject] public ServiceSubscription ServiceSubscription { private get; set; }
        [Inject] public ISerializationPlatform Serializer { private get; set; }
        [Inject] public PvPGameConnector GameConnector { private get; set; }
        
        public override void Concede(Play play)
        {
            // The lambda captures the play, so the success handler can still reach it when the
            // subscription calls it with no arguments.
            Action originalAction = () => HandleServiceSuccess(play);
            ServiceSubscription.Subscribe(LocalConcedeService, originalAction, HandleServiceFailure);
            LocalConcedeService.Concede(play);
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
            var dto = new ConcedeCommandDto { PlayerEntityId = play.PlayerId };
            var serializedDto = Serializer.Serialize(dto);
            GameConnector.Send("Concede", serializedDto);
        }
    }
}
