/*
 * Hands out play ids per instance starting at 0, so successive calls return 0, 1, 2.
 */
namespace BravoNor.Multiplayer.Networking
{
    public class PlayIdProvider
    {
        private int PlayId = 0;
        public virtual int NextPlayId ()
        {
            return PlayId++;
        }
    }
}
