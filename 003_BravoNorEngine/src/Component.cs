/*
 * Abstract protobuf-net contract root; Player is its only included subtype, at tag 100.
 */
using ProtoBuf;

namespace BravoNor.Engine {
    [ProtoContract]
    [ProtoInclude(100, typeof(Components.Player))]
    public abstract class Component { }
}
