/*
 * A PhaseEffect closed over ZombieSurprisePhaseStartRecord; it adds no members of its own.
 */
using BravoNor.Engine.Records;

namespace BravoNor.Engine.Effects {
    public class SurprisePhaseStartEffect : PhaseEffect<ZombieSurprisePhaseStartRecord> { }
}
