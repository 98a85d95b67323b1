using System;
using System.Collections.Generic;

namespace BravoNor.Engine.Data {
    /// <summary>
    /// What the device remembers between runs: the cards and heroes the player has seen, when
    /// each hero's default deck was last rebuilt or a rebuild last suggested, the PvP choices, the
    /// identity conflicts settled and what is known of each friend.
    /// </summary>
    public class LocalData {
        public HashSet<int> SeenCards = new HashSet<int>();
        public HashSet<int> SeenCardCopies = new HashSet<int>();
        public HashSet<string> SeenHeroes = new HashSet<string>();
        public Dictionary<string, DateTime> LastDeckRefreshedForHero = new Dictionary<string, DateTime>();
        public Dictionary<string, DateTime> LastDeckRefreshSuggestedForHero = new Dictionary<string, DateTime>();
        public DateTime LastReceivedNewCards;
        public PvpMode PvpMode;
        public FactionType PvpFaction;
        public IdentityReconciliationHistory ProfileSelectionHistory;
        public FriendsInformationCache FriendsInformationCache;
        public string LastKnownPvpMatchId;
    }
}
