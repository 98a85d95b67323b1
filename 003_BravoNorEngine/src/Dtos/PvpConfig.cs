/*
 * Declares PvpConfig as a class with no members of its own.
 */
namespace BravoNor.Engine.Dtos {
    public class PvpConfig { }
}
