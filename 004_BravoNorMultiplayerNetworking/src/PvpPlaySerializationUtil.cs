/*
 * Wraps a serialized DTO as Base64 under key "p" in a dictionary, and unwraps it again.
 */
namespace BravoNor.Multiplayer.Networking
{
    using System;
    using System.Collections.Generic;
    using Engine.Dtos;

    public class PvpPlaySerializationUtil
    {
        [Inject]
        public ISerializationPlatform SerializationPlatform { set; private get; }

        public virtual T Deserialize<T>(Dictionary<string, object> data)
            where T:new()
        {
            // This throws when "p" is missing, is not a string, or is not valid Base64; the
            // executables here catch that.
            var bytes = Convert.FromBase64String((string)data["p"]);
            var output = new T();
            SerializationPlatform.Deserialize(bytes, output);
            return output;
        }
        public virtual Dictionary<string, object> Serialize(object dto)
        {
            var serializedDto = SerializationPlatform.Serialize(dto);
            return new Dictionary<string, object> { { "p", Convert.ToBase64String(serializedDto) } };
        }
    }
}
