/*
 * Declares RevealPhaseEndRecord; RevealPhaseEndEffect uses it as its PhaseEffect type argument.
 */
namespace BravoNor.Engine.Records {
    public class RevealPhaseEndRecord { }
}
