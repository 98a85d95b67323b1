using strange.extensions.signal.impl;
using strange.extensions.command.impl;

namespace IxlaRia {
    public class CachePlayerIdentitySignal : Signal
    {
    }

    public class CachePlayerIdentityCommand : Command
    {
        [Inject]
        public IxlaRiaUser IxlaRiaUser { get; set; }

        [Inject]
        public IxlaRiaWrapper IxlaRiaWrapper { get; set; }

        public override void Execute()
        {
            // The persona is read fresh on every dispatch and overwrites both cached fields on
            // IxlaRiaUser.
            NimbleBridge_NexusPersona persona = IxlaRiaWrapper.NimbleNexus.GetPersona();
            IxlaRiaUser.PersonaID = persona.personaId;
            IxlaRiaUser.DisplayName = persona.displayName;
        }
    }
}
