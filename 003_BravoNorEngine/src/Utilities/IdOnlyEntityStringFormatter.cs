/*
 * Formats an entity id as plain digits in the invariant culture, using one shared instance because
 * the constructor is private.
 */
using System;
using System.Globalization;

namespace BravoNor.Engine.Utilities {
    public class IdOnlyEntityStringFormatter : EntityStringFormatter {
        public static readonly EntityStringFormatter Instance = new IdOnlyEntityStringFormatter();

        IdOnlyEntityStringFormatter() { }

        public string Convert(int entityId) {
            return entityId.ToString(CultureInfo.InvariantCulture);
        }
    }
}
