/*
 * Adapts a protobuf-net TypeModel to ISerializationPlatform. Objects become byte arrays, and byte
 * arrays become objects again, through in-memory streams.
 */
using ProtoBuf.Meta;
using BravoNor.Engine.Dtos;
using System;
using System.IO;

namespace BravoNor.Matchmaking
{
    public class ModelSerializationPlatform : ISerializationPlatform
    {
        private readonly TypeModel Model;

        public ModelSerializationPlatform(TypeModel model = null)
        {
            Model = model;
        }

        public byte[] Serialize(object unserialized)
        {
            using (var stream = new MemoryStream())
            {
                Model.Serialize(stream, unserialized);
                // ToArray copies only the bytes written, not the stream's spare buffer capacity.
                return stream.ToArray();
            }
        }

        public T Deserialize<T>(byte[] bytes, T toFill)
        {
            using (var stream = new MemoryStream(bytes))
            {
                // When toFill is not null, protobuf-net merges the data into that instance and
                // returns it; the result is then cast to T.
                return (T) Model.Deserialize(stream, toFill, typeof(T));
            }
        }

        public object Deserialize(byte[] bytes, object toFill, Type type)
        {
            using (var stream = new MemoryStream(bytes))
            {
                return Model.Deserialize(stream, toFill, type);
            }
        }
    }
}
