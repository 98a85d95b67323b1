using System.Collections.Generic;

namespace BravoNor.Draper
{
    /// <summary>
    /// Builds the player's attributes as Draper reads them, name to value.
    /// </summary>
    public interface DraperAttributesBuilderInterface
    {
        IDictionary<string, string> BuildCurrentAttributes();
    }
}
