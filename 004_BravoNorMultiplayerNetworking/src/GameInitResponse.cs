/*
 * Pulls the two serialized payloads of a game-init reply, the RNG seed data and the entity model,
 * out of a parsed JSON dictionary and checks that both arrived.
 */
using System.Collections.Generic;
using BravoNor.Engine.Dtos;

namespace BravoNor.Multiplayer.Networking
{
    public class GameInitResponse
    {
        public const string ENTITY_MODEL_KEY = "entityModel";
        public const string RNG_SEED_DATA_KEY = "rngSeedData";

        public string SerializedRngSeedData;
        public string SerializedEntityModel;

        public void SetData(Dictionary<string, object> data)
        {
            var valueProvider = new JsonValueProvider(data);

            SerializedRngSeedData = valueProvider.GetValue(RNG_SEED_DATA_KEY);
            SerializedEntityModel = valueProvider.GetValue(ENTITY_MODEL_KEY);
        }

        /// <summary>
        /// Both strings must be non-empty, so a reply that lacks either one or holds an empty
        /// string fails.
        /// </summary>
        public bool IsValid()
        {
            if (string.IsNullOrEmpty(SerializedRngSeedData))
                return false;

            if (string.IsNullOrEmpty(SerializedEntityModel))
                return false;

            return true;
        }
    }
}
