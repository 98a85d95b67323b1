/*
 * Remembers the last play id seen and tells whether a given id is at or below it.
 */
using System.Collections.Generic;
namespace BravoNor.Multiplayer.Networking
{
    
    public class PlayIdTracker
    {
        public const int INVALID_ID = -1;


        private int LastPlayId = INVALID_ID;

        public virtual void TrackLastPlay (int playId)
        {
            LastPlayId = playId;
        }

        public virtual bool HasReceivedPlay (int playId)
        {
            // Ids of -1 or less never count as received. Before any tracking, no id counts.
            if (playId <= INVALID_ID)
            {
                return false;
            }

            return playId <= LastPlayId;
        }

        public virtual int GetPlayIdFromData (Dictionary<string, object> data)
        {
            if (data == null) {
                return INVALID_ID;
            }
            object dataObj;
            // "playId" must be a string. A missing key, a value of another type, or text like
            // "abc" all end in INVALID_ID, while "7" gives 7.
            data.TryGetValue("playId", out dataObj);
            try {
                return int.Parse( (string) dataObj);
            } catch (System.Exception) {
                return INVALID_ID;
            }
        }
    }
}
