using Carrot;
using IxlaRia;
using Debug = UnityEngine.Debug;

namespace NimbleCommands
{
    /// <summary>
    /// Base class for all the SDK wrapper commands
    /// Note: Commands are an excellent way to wrap C# based SDK functions
    /// </summary>
    public abstract class NimbleCommand : Carrot.Command
    {
        protected NimbleCommand()
            :base()
        {
        }
        
        /// <summary>
        /// Each accessor reads IxlaRiaWrapper.Instance on every call. Commands therefore use
        /// whichever wrapper is current and need that instance to exist when they run.
        /// </summary>
        public NimbleNexusWrapper NimbleNexus
        {
            get
            {
                return IxlaRiaWrapper.Instance.NimbleNexus;
            }
        }

        public NimbleFriendsWrapper NimbleFriends
        {
            get
            {
                return IxlaRiaWrapper.Instance.NimbleFriends;
            }
        }

        public NimblePresenceWrapper NimblePresence
        {
            get
            {
                return IxlaRiaWrapper.Instance.NimblePresence;
            }
        }

        public NimbleFacebookWrapper NimbleFacebook
        {
            get
            {
                return IxlaRiaWrapper.Instance.NimbleFacebook;
            }
        }

        public NimbleInboxWrapper NimbleInbox
        {
            get
            {
                return IxlaRiaWrapper.Instance.NimbleInbox;
            }
        }

        /// <summary>
        /// Source of config lookups such as the authenticator name and the server error reason
        /// texts.
        /// </summary>
        protected IIxlaRiaConfig IxlaRiaConfig
        {
            get
            {
                return IxlaRiaWrapper.Instance.IxlaRiaConfig;
            }
        }
    }
}
