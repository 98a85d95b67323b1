namespace IxlaRia
{
    /// <summary>
    /// How far the social services got: read by the game to catch up on steps it missed.
    /// </summary>
    public class IxlaRiaServiceStatus
    {
        public bool NimbleInitializeInvoked;

        public bool NimbleInitializeFailedWithoutIdentityInvoked;

        public bool FriendsAndInvitesFetched;
    }
}
