/*
 * Connects to the Nimble nexus anonymously, using the shared secret from NimbleGameConfig.
 * Initialize returns an error value rather than calling back, so the command sets its status and
 * finishes within StartCommand. A persona conflict is not resolved here; it is handed on as a
 * signal.
 */
using Carrot;
using IxlaRia;
using UnityEngine;
using UnityEngine.Serialization;

namespace NimbleCommands
{	
	/// <summary>
	/// Nimble command connect to the nimble nexus
	/// Automatically connects anonymously
	/// </summary>
	public class NimbleCommand_ConnectAnonymous : NimbleCommand
	{
		public NimbleCommand_ConnectAnonymous () : base()
		{
		}
		
		protected override void StartCommand()
		{
			ConnectAnonymous();
		}

		private void ConnectAnonymous()
		{
			string sharedSecret = NimbleGameConfig.GetAnonymousSecret();
            // The error comes back as a return value. HandlePersonaConflict is registered as the
            // conflict handler in the same call.
            var error = NimbleNexus.Initialize(sharedSecret, HandlePersonaConflict);
            // This runs before the error check, so OnConnectSetup is called whether or not
            // Initialize failed.
            IxlaRiaWrapper.Instance.OnConnectSetup();
            if(error != null && !error.IsNull()) 
			{
				IxlaRiaLog.LogError ("=> Nimble Initialize Error: " + IxlaRiaUtilities.BridgeErrorToString(error));
                SetStatus(NimbleCommandStatus.Fail_NotConnected);
				OnDone();
			}
			else
			{
                IxlaRiaLog.Log("=> Nimble Anonymous Connected");
                SetStatus(Carrot.CommandStatus.Success);
                OnDone();
			}
		}

        /// <summary>
        /// Does not choose a persona. It wraps the resolver and dispatches it with
        /// IdentityPersonaReportConflictSignal, so signal listeners are the ones who receive it.
        /// </summary>
        private void HandlePersonaConflict(NimbleBridge_NexusPersonaConflictResolver resolver) 
        {
            IxlaRiaLog.LogError("=> Nimble Persona Conflict");
            var resolverWrapper = new PersonaConflictResolverWrapper(resolver);
            IxlaRiaWrapper.Instance.ixlaRiaInterface.DispatchSignalWithValue<IdentityPersonaReportConflictSignal, PersonaConflictResolverWrapper>(resolverWrapper);
    	}
    }
}
