/*
 * Reads values from a decoded JSON dictionary as strings. A missing key or a null value yields
 * null. Any other value yields its ToString text, so the number 5 reads as "5".
 */
using System.Collections.Generic;

namespace BravoNor.Multiplayer.Networking
{
    public struct JsonValueProvider
    {
        private readonly IDictionary<string, object> JsonData;

        public JsonValueProvider(IDictionary<string, object> jsonData)
        {
            JsonData = jsonData;
        }

        public string GetValue(string key)
        {
            object valueObj;
            JsonData.TryGetValue(key, out valueObj);

            return valueObj != null ? valueObj.ToString() : null;
        }
    }
}
