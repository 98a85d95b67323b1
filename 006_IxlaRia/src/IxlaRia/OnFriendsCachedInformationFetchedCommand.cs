/*
 * Merges freshly fetched friend information into the wrapper's InfoMap, keyed by string.
 */
using System.Collections.Generic;
using strange.extensions.command.impl;
using strange.extensions.signal.impl;

namespace IxlaRia {
    public class OnFriendsCachedInformationFetchedSignal : Signal<Dictionary<string, FriendCachedInformation>>
    {
    }

    public class OnFriendsCachedInformationFetchedCommand : Command
    {
        [Inject]
        public Dictionary<string, FriendCachedInformation> CachedInformation { get; set; }

        [Inject]
        public IxlaRiaWrapper IxlaRiaWrapper { get; set; }

        [Inject]
        public AntConfig AntConfig { get; set; }

        public override void Execute()
        {
            // New keys are added; an existing key is overwritten only when IsCoppaCompliant is
            // true on the incoming entry. Example: the map holds a and b, incoming a is compliant,
            // b is not and c is new, so a is replaced, b keeps its old value and c is added.
            foreach (KeyValuePair<string, FriendCachedInformation> pair in CachedInformation) {
                if (!IxlaRiaWrapper.FriendsCachedInformation.InfoMap.ContainsKey(pair.Key)) {
                    IxlaRiaWrapper.FriendsCachedInformation.InfoMap.Add(pair.Key, pair.Value);
                } else if (IxlaRiaWrapper.FriendsCachedInformation.InfoMap.ContainsKey(pair.Key) && pair.Value.IsCoppaCompliant) {
                    IxlaRiaWrapper.FriendsCachedInformation.InfoMap[pair.Key] = pair.Value;
                }
            }
        }
    }
}
