using System;

namespace BravoNor.Engine.Dtos {
    /// <summary>Turns objects into bytes and fills objects back from bytes.</summary>
    public interface ISerializationPlatform {
        byte[] Serialize(object unserialized);
        T Deserialize<T>(byte[] bytes, T toFill);
        object Deserialize(byte[] bytes, object toFill, Type type);
    }
}
