/*
 * A PhaseEffect closed over RevealPhaseEndRecord; it adds no members of its own.
 */
using BravoNor.Engine.Records;

namespace BravoNor.Engine.Effects {
    public class RevealPhaseEndEffect : PhaseEffect<RevealPhaseEndRecord> { }
}
