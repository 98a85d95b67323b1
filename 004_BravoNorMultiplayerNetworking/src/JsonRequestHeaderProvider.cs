/*
 * Marks a request body as JSON. The indexer replaces any Content-Type header already present.
 */
using System.Collections.Generic;
using BravoNor.Multiplayer.Networking;

namespace BravoNor.Multiplayer.Networking
{
    public class JsonRequestHeaderProvider : WebRequestHeaderProvider
    {
        public void AddHeaders(Dictionary<string, string> headerDictionary)
		{
			headerDictionary["Content-Type"] = "application/json";
        }
    }
}
