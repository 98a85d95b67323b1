/*
 * Checks whether two nested card-count maps, keyed first by type and then by card id, hold the
 * same content in any key order. At both levels two nulls count as equal and a single null as
 * different. The key counts must also match before every key in a is looked up in b and its value
 * compared. Because the counts match, that one-way check is enough to prove the key sets are the
 * same.
 */
using System.Collections.Generic;

namespace BravoNor.Engine.Dtos {
    public static class RawDeckDataComparer {
        public static bool AreSame(
            Dictionary<string /*type*/, Dictionary<int /*id*/, int /*count*/>> a,
            Dictionary<string /*type*/, Dictionary<int /*id*/, int /*count*/>> b) {
            if (a == null && b == null) {
                return true;
            }

            if (a == null || b == null) {
                return false;
            }

            // Example: a {x:{1:2}} and b {x:{1:3}} each have one pool, but their counts for card 1
            // differ, so the result is false.
            if (a.Keys.Count == b.Keys.Count) {
                foreach (var pool in a.Keys) {
                    if (!b.ContainsKey(pool)) {
                        return false;
                    }
                    if (!CardPoolsAreSame(a[pool], b[pool])) {
                        return false;
                    }
                }
                return true;
            }

            return false;
        }

        static bool CardPoolsAreSame(
            Dictionary<int /*id*/, int /*copies*/> a,
            Dictionary<int /*id*/, int /*copies*/> b) {
            if (a == null && b == null) {
                return true;
            }

            if (a == null || b == null) {
                return false;
            }

            if (a.Keys.Count == b.Keys.Count) {
                foreach (int cardType in a.Keys) {
                    if (!b.ContainsKey(cardType)) {
                        return false;
                    }
                    if (a[cardType] != b[cardType]) {
                        return false;
                    }
                }
                return true;
            }

            return false;
        }
    }
}
