/*
 * Runs a play through the service registered for its type. It subscribes the success and failure
 * callbacks before calling Process, so a service that finishes synchronously still reaches them.
 */
using System;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Core.Utilities;

namespace BravoNor.Multiplayer.Networking
{
    public class PlayServiceProcessor {

        [Inject]
        public BravoNor.Core.Utilities.ServiceFactory ServiceFactory { private get; set; }

        public void Process(Play play, Action onSuccess, Action<ServiceFailure> onFailure)
        {
            Service Service = ServiceFactory.GetService (play.Type);

            ServiceSubscription subscription = new ServiceSubscription ();
            subscription.Subscribe (Service, onSuccess, onFailure);

            Service.Process (play);
        }
    }
}
