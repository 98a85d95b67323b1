/*
 * Writes the headers a provider supplies into a request's header dictionary.
 */
using System.Collections.Generic;

namespace BravoNor.Multiplayer.Networking
{
    public interface WebRequestHeaderProvider
    {
        void AddHeaders(Dictionary<string, string> headerDictionary);
    }
}
