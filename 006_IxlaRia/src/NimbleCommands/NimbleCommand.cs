/*
 * Provides the shared base for commands that drive the Nimble services. Each service property
 * reads the IxlaRiaWrapper singleton on every access, and the three database helpers look up named
 * stores in the CarrotDataCore singleton. Subclasses override StartCommand, set a status, and call
 * OnDone, either directly or from a service callback.
 */
using Carrot;
using UnityEngine;
using UnityEngine.Serialization;
using IxlaRia;

namespace NimbleCommands
{
    public abstract class NimbleCommand : Command {
        protected NimbleCommand () : base() {}

        /// <summary>
        /// Every access goes through the IxlaRiaWrapper singleton instead of a cached reference, so
        /// the current wrapper is always used.
        /// </summary>
        public NimbleNexusWrapper NimbleNexus { get { return IxlaRiaWrapper.Instance.NimbleNexus; } }
        public NimbleFriendsWrapper NimbleFriends { get { return IxlaRiaWrapper.Instance.NimbleFriends; } }
        public NimblePresenceWrapper NimblePresence { get { return IxlaRiaWrapper.Instance.NimblePresence; } }
        public NimbleFacebookWrapper NimbleFacebook { get { return IxlaRiaWrapper.Instance.NimbleFacebook; } }
        public NimbleInboxWrapper NimbleInbox { get { return IxlaRiaWrapper.Instance.NimbleInbox; } }

        /// <summary>
        /// Returns null instead of throwing when no CarrotDataCore singleton exists, so every
        /// caller has to null-check. The store is found by the name "Friends".
        /// </summary>
        protected FriendsDatabase GetFriendsDatabase() {
    		if (SingletonMonoBehaviour<CarrotDataCore>.Exists) { 
                return SingletonMonoBehaviour<CarrotDataCore>.Instance.Find<FriendsDatabase>("Friends");
		    }
            return null;
        }

        /// <summary>
        /// Does the same lookup as GetFriendsDatabase under the name "Invitations". Invitations are
        /// held in the FriendsDatabase type.
        /// </summary>
        protected FriendsDatabase GetInvitationsDatabase() {
            if(SingletonMonoBehaviour<CarrotDataCore>.Exists) {
                return SingletonMonoBehaviour<CarrotDataCore>.Instance.Find<FriendsDatabase>("Invitations");
            }
            return null;
        }

        protected InboxDatabase GetInboxDatabase() {
            if(SingletonMonoBehaviour<CarrotDataCore>.Exists) {
                return SingletonMonoBehaviour<CarrotDataCore>.Instance.Find<InboxDatabase>("Inbox");
            }
            return null;
        }
    }
}
