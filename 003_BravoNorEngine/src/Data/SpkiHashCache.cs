/*
 * Keeps SpkiHashCacheRecords, a string-to-string dictionary, as its only public field.
 */
using System.Collections.Generic;

namespace BravoNor.Engine.Data {
    public class SpkiHashCache {
        public Dictionary<string, string> SpkiHashCacheRecords;
    }
}
