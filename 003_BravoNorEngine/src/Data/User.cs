/*
 * Public fields for a user: legacy id and install DateTime, TagCounters, NamedDates mapping string
 * to string to long, and BatchIdentifier.
 */
using System;
using System.Collections.Generic;

namespace BravoNor.Engine.Data {
    public class User {
        public string LegacyProperty_Id;
        public DateTime LegacyProperty_InstallDateTime;
        public Dictionary<string, int> TagCounters;
        public Dictionary<string, Dictionary<string, long>> NamedDates;
        public string BatchIdentifier;
    }
}
