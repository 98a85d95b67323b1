using System.Collections.Generic;

namespace BravoNor.Engine {
    /// <summary>
    /// What the game keeps of each friend, by persona id.
    /// </summary>
    public class FriendsInformationCache {
        public Dictionary<string, FriendInformation> FriendInfo;
    }
}
