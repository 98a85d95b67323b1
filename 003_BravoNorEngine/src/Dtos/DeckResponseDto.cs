/*
 * Field-less struct that GalveTix reads with ReadValueWithoutFields, so it comes back unchanged.
 */
namespace BravoNor.Engine.Dtos {
    public struct DeckResponseDto { }
}
