/*
 * Serializes player selection data to a string and returns it in a new dictionary under the single
 * key "sd". Each call builds a fresh dictionary, so callers can add further request fields to it.
 */
using System.Collections.Generic;
using BravoNor.Core.Utilities;
using BravoNor.Engine.Dtos;

namespace BravoNor.Multiplayer.Networking
{
    public class SelectionDataDictionaryBuilder {

        [Inject]
        public PlayerSelectionDataSerializer SelectionDataSerializer { private get; set; }

        public Dictionary<string, string> Build(PlayerSelectionData psd)
        {
            string serializedPsd = SelectionDataSerializer.SerializeToString (psd);
            string sdKey = "sd";

            return new Dictionary<string, string> {
                {sdKey, serializedPsd}
            };
        }
    }
}
